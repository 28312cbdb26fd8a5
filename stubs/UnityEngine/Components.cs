// Stand-in for the Unity engine's camera, animation, light, render, sound and UI components and
// attributes (not Unity itself): they keep the state that the game sets, and draw or play nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// An orthographic camera; z 0 of a screen point is on the camera's plane.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public int pixelWidth = 800;
        public int pixelHeight = 600;

        float unitsPerPixel => orthographicSize * 2 / pixelHeight;

        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position
            + transform.right * ((position.x - pixelWidth / 2f) * unitsPerPixel)
            + transform.up * ((position.y - pixelHeight / 2f) * unitsPerPixel)
            + transform.forward * position.z;

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 away = position - transform.position;
            return new Vector3(Vector3.Dot(away, transform.right) / unitsPerPixel + pixelWidth / 2f,
                Vector3.Dot(away, transform.up) / unitsPerPixel + pixelHeight / 2f, Vector3.Dot(away, transform.forward));
        }
    }

    /// <summary>
    /// Keeps its bools and the name of the state last played.
    /// </summary>
    public class Animator : Behaviour
    {
        public Dictionary<string, bool> bools { get; } = new Dictionary<string, bool>();
        public string state { get; private set; } = "";

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void Play(string stateName) => state = stateName;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Material : Object
    {
        public Material(string name)
        {
            this.name = name;
        }
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }
}
