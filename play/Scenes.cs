/*
 * Builds the scenes in code, with Title and Farm as the host's builders 0 and 1. Title makes only
 * a camera and the menu. Farm first makes an inactive Prefabs holder. It then creates objects,
 * adds components and sets their fields, handing the created objects and components to MainScript,
 * BougnouxStateStock and the other scripts that use them. Templates go under the holder and are
 * referenced by the scripts that take them. Make, Camera, Sphere, Box and the Wave, Burst and
 * Spawn helpers keep the repeated setup in one place.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the title (0) and the farm (1) in code, as their scene files would hold them. Prefabs are
/// templates under an inactive holder, so that only their clones run.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Triggers, clouds and effects sit on this layer, which the scripts' mouse rays skip.
    /// </summary>
    const int IgnoredLayer = 11;

    public static void Title()
    {
        // The camera sits 30 units above the origin, looking down.
        Camera(new Vector3(0, 30, 0));
        Menu();
    }

    public static void Farm()
    {
        // The holder is turned off before anything is put under it, so AddComponent on a template
        // does not wake its scripts; only clones made from a template run.
        Transform prefabs = Make("Prefabs", Vector3.zero).transform;
        prefabs.gameObject.SetActive(false);

        GameObject main = Make("MainScript", Vector3.zero);
        // MainScript and BougnouxStateStock share one object, and the stock is filled below with
        // the egg and creature templates.
        MainScript mainScript = main.AddComponent<MainScript>();
        BougnouxStateStock stock = main.AddComponent<BougnouxStateStock>();
        Menu();
        mainScript.camera = Camera(new Vector3(0, 30, 0));
        // A 60 by 60 box one unit thick, centred at y -1, so its top is at y -0.5.
        Box(Make("Ground", new Vector3(0, -1, 0)), new Vector3(60, 1, 60), false);

        // The avatar and its parts.
        GameObject avatar = Make("Avatar", Vector3.zero);
        avatar.tag = "Player";
        Sphere(avatar, 0.5f, false);
        avatar.AddComponent<Rigidbody>().drag = 10;
        CharacterController controller = avatar.AddComponent<CharacterController>();
        controller.speed = 5;
        // One Animator serves as both animator and AnimRun.
        controller.animator = controller.AnimRun = avatar.AddComponent<Animator>();
        mainScript.avatar = avatar;
        // These parts take the avatar as parent, so they move with it. Their positions are given
        // in world space, but the avatar is at the origin, so they match the local offsets.
        mainScript.meshAvatar = Make("AvatarMesh", Vector3.zero, avatar.transform);
        mainScript.avatarHoldObjectPosition = Make("HoldPoint", new Vector3(0, 1, 0.5f), avatar.transform).transform;
        controller.lifebarObj = Make("LifeBar", new Vector3(0, 2, 0), avatar.transform);
        controller.lifebarObj.AddComponent<LookCamera>();
        controller.lifeBar = controller.lifebarObj.AddComponent<Image>();
        // The life bar starts hidden.
        controller.lifebarObj.SetActive(false);
        // The reach trigger has radius 2.5 and the aggro trigger below has radius 4. Both sit on
        // IgnoredLayer, so the mouse rays pass through them.
        GameObject reach = Make("Reach", Vector3.zero, avatar.transform, IgnoredLayer);
        Sphere(reach, 2.5f, true);
        InteractionTrigger interaction = reach.AddComponent<InteractionTrigger>();
        // The farm panel is a root object, not under Prefabs, and starts inactive.
        interaction.UIFarmPrefab = Make("FarmPanel", Vector3.zero);
        interaction.UIFarmPrefab.SetActive(false);
        GameObject aggro = Make("AggroRange", Vector3.zero, avatar.transform, IgnoredLayer);
        Sphere(aggro, 4, true);
        aggro.AddComponent<triggerAggroBougnoux>();

        // The farm, its door, day and night.
        mainScript.farmMesh = Make("Farm", new Vector3(0, 0, -9));
        // The renderer has no material yet; the two materials below carry only names and are
        // handed to MainScript.
        mainScript.farmMesh.AddComponent<MeshRenderer>();
        mainScript.dayFarmMaterial = new Material("FarmDay");
        mainScript.nightFarmMaterial = new Material("FarmNight");
        GameObject door = Make("FarmDoor", new Vector3(0, 0, -7));
        Box(door, new Vector3(2, 2, 1), false);
        door.AddComponent<farmDoor>();
        mainScript.obj_day = Make("DayObjects", Vector3.zero);
        // The sun and the window light are children of the day and night holders, so turning a
        // holder off hides them with it.
        Make("Sun", new Vector3(0, 20, 10), mainScript.obj_day.transform).AddComponent<MeshRenderer>();
        mainScript.obj_night = Make("NightObjects", Vector3.zero);
        GameObject window = Make("WindowLight", new Vector3(1, 1, -8), mainScript.obj_night.transform);
        window.AddComponent<Light>().intensity = 2;
        window.AddComponent<lightWindow>();
        mainScript.lightDay = Make("DayLight", new Vector3(0, 20, 0));
        mainScript.lightDay.AddComponent<Light>();
        mainScript.lightNight = Make("NightLight", new Vector3(0, 20, 0));
        // The night light is set to 0.3, against the day light's default of 1.
        mainScript.lightNight.AddComponent<Light>().intensity = 0.3f;
        mainScript.soundDay = Make("SoundDay", Vector3.zero).AddComponent<AudioSource>();
        mainScript.soundNight = Make("SoundNight", Vector3.zero).AddComponent<AudioSource>();
        // Effect templates go under Prefabs and onto IgnoredLayer.
        mainScript.fxHighlightObjectDay = Make("HighlightDay", Vector3.zero, prefabs, IgnoredLayer);
        mainScript.fxHighlightObjectNight = Make("HighlightNight", Vector3.zero, prefabs, IgnoredLayer);
        mainScript.fxHealBougnoux = Make("HealEffect", Vector3.zero, prefabs, IgnoredLayer);
        mainScript.victoryMenu = Make("VictoryMenu", Vector3.zero);
        mainScript.victoryMenu.SetActive(false);
        mainScript.defeatMenu = Make("DefeatMenu", Vector3.zero);
        mainScript.defeatMenu.SetActive(false);

        // The bush and its berries.
        BerryBush bush = Make("Bush", new Vector3(7, 0, 0)).AddComponent<BerryBush>();
        bush.minSpawnDelay = 3;
        bush.maxSpawnDelay = 6;
        bush.bombBerryPrefab = Berry<berryBomb>("BerryBomb", prefabs);
        bush.trapBerryPrefab = Berry<berryTrap>("BerryTrap", prefabs);
        bush.healBerryPrefab = Berry<berryHeal>("BerryHeal", prefabs);
        // Three slots sit at x 7 and z -1.5, 0 and 1.5 (i * 1.5 - 1.5), each pointing back at the
        // bush.
        for (int i = 0; i < 3; i++)
        {
            GameObject slot = Make("Slot" + (i + 1), new Vector3(7, 0, i * 1.5f - 1.5f), bush.transform);
            slot.AddComponent<MeshRenderer>();
            slot.AddComponent<berrySpawn>().bushObject = bush;
        }

        // Eggs and creatures.
        GameObject egg = Make("Egg", Vector3.zero, prefabs);
        egg.tag = "Egg";
        Sphere(egg, 0.4f, false);
        BougnouxEggs eggs = egg.AddComponent<BougnouxEggs>();
        eggs.timeBeforeEclosion = 8;
        eggs.Smoke = Make("Smoke", new Vector3(0, 0.5f, 0), egg.transform, IgnoredLayer);
        eggs.Smoke.SetActive(false);
        eggs.destroyedVersion = Make("EggShell", Vector3.zero, prefabs, IgnoredLayer);
        stock.bougnouxEggs = egg;
        for (int i = 0; i < 2; i++)
        {
            // Two nests sit at x -7 and z -2 and 2 (i * 4 - 2), each with time 5.
            SpawninEggs nest = Make("Nest" + (i + 1), new Vector3(-7, 0, i * 4 - 2)).AddComponent<SpawninEggs>();
            nest.time = 5;
            nest.newEgg = egg;
        }
        // The stock holds the creatures' game objects, while the bomb, heal and trap scripts are
        // kept here to set their further fields.
        stock.bougnouxNeutral = Creature<BougnouxNeutral>("Bougnoux", prefabs).gameObject;
        NormalBomb bomb = Creature<NormalBomb>("Bomb", prefabs);
        bomb.aggroRange = 12;
        bomb.explosionRadius = 3;
        bomb.explosionBougnouxFx = Make("Explosion", Vector3.zero, prefabs, IgnoredLayer);
        stock.bougnouxBomb = bomb.gameObject;
        NormalHeal heal = Creature<NormalHeal>("Heal", prefabs);
        heal.healthRestauration = 30;
        stock.bougnouxHeal = heal.gameObject;
        NormalTrap trap = Creature<NormalTrap>("Trap", prefabs);
        Make("TrapBody", Vector3.zero, trap.transform).AddComponent<Animator>();
        GameObject trapTrigger = Make("TrapTrigger", Vector3.zero, trap.transform, IgnoredLayer);
        // The trap's trigger starts disabled.
        trap.colliderTriggerTrap = Sphere(trapTrigger, 2, true);
        trap.colliderTriggerTrap.enabled = false;
        trapTrigger.AddComponent<TriggerTrap>().trapBougnoux = trap;
        // The mini creature is a template under Prefabs that is given to the trap; its squash
        // trigger points back at it.
        GameObject mini = Make("MiniBougnoux", Vector3.zero, prefabs);
        Sphere(mini, 0.2f, false);
        mini.AddComponent<BougnouxBleuAPoil>();
        GameObject squash = Make("Squash", Vector3.zero, mini.transform, IgnoredLayer);
        Sphere(squash, 0.3f, true);
        squash.AddComponent<TriggerMiniBougnouBleu>().bougnouxBleuAPoil = mini;
        trap.bougnouxTrapAPoil = mini;
        stock.bougnouxTrap = trap.gameObject;

        // The enemies and their waves.
        GameObject ennemy = Make("Ennemy", Vector3.zero, prefabs);
        Sphere(ennemy, 0.5f, false);
        ennemy.AddComponent<Rigidbody>();
        EnnemyCaC cac = ennemy.AddComponent<EnnemyCaC>();
        // The enemy template's life is set to 25.
        cac.life = 25;
        GameObject attack = Make("AttackTrigger", Vector3.zero, ennemy.transform, IgnoredLayer);
        Sphere(attack, 2, true);
        // The attack trigger, radius 2, points at the enemy's script.
        attack.AddComponent<EnnemyCaCAttackTrigger>().ennemyCaC = cac;
        Spawner east = Spawner("SpawnerEast", new Vector3(14, 0, 10));
        Spawner west = Spawner("SpawnerWest", new Vector3(-14, 0, 10));
        mainScript.waveManager = Make("WaveManager", Vector3.zero).AddComponent<WaveManager>();
        // Two waves. The first has two bursts: one enemy from the east with delay 1, then one from
        // the west with delay 2. The second has a single burst of an east enemy and a west enemy,
        // each with delay 1.
        mainScript.waveManager.waves = new[]
        {
            Wave(Burst(Spawn(ennemy, 1, east)), Burst(Spawn(ennemy, 2, west))),
            Wave(Burst(Spawn(ennemy, 1, east), Spawn(ennemy, 1, west)))
        };

        // Scenery: clouds, a gate.
        cloudGene clouds = Make("CloudGenerator", Vector3.zero).AddComponent<cloudGene>();
        // The start trigger is at x 10 and the end trigger, tagged TriggerEnd, is at x -10, both 8
        // units up; the end box is 30 deep against the start's 10.
        clouds.triggerStart = Make("CloudStart", new Vector3(10, 8, 0), clouds.transform, IgnoredLayer);
        Box(clouds.triggerStart, new Vector3(1, 1, 10), true);
        clouds.triggerEnd = Make("CloudEnd", new Vector3(-10, 8, 0), clouds.transform, IgnoredLayer);
        clouds.triggerEnd.tag = "TriggerEnd";
        Box(clouds.triggerEnd, new Vector3(1, 1, 30), true);
        clouds.cloudDay = new Material("CloudDay");
        clouds.cloudNight = new Material("CloudNight");
        // Cloud sizes range from 1 to 3 on x and from 1 to 2 on z.
        clouds.SizeMinX = 1;
        clouds.SizeMaxX = 3;
        clouds.SizeMinZ = 1;
        clouds.SizeMaxZ = 2;
        // The cloud template has a Rigidbody, a renderer and a trigger box of size one.
        clouds.nuage_pref = Make("Cloud", Vector3.zero, prefabs, IgnoredLayer);
        clouds.nuage_pref.AddComponent<Rigidbody>();
        clouds.nuage_pref.AddComponent<MeshRenderer>();
        Box(clouds.nuage_pref, Vector3.one, true);
        clouds.nuage_pref.AddComponent<cloudMove>();
        // Passing null as the parent lets the layer argument be given; the gate's trigger box is 2
        // by 2 by 1.
        GameObject gate = Make("Gate", new Vector3(0, 0, 5), null, IgnoredLayer);
        Box(gate, new Vector3(2, 2, 1), true);
        gate.AddComponent<OpenPortillons>().AnimDoor = gate.AddComponent<Animator>();
    }

    /// <summary>
    /// The layer is set at creation and the parent before the position, so position is read as a
    /// world point and turned into the local one under the parent.
    /// </summary>
    static GameObject Make(string name, Vector3 position, Transform parent = null, int layer = 0)
    {
        var go = new GameObject(name) { layer = layer };
        go.transform.SetParent(parent);
        go.transform.position = position;
        return go;
    }

    static Camera Camera(Vector3 position)
    {
        Camera camera = Make("Camera", position).AddComponent<Camera>();
        // Setting forward to -up aims the camera straight down; an orthographic size of 15 shows
        // 30 units from the top to the bottom of the screen.
        camera.transform.forward = -Vector3.up;
        camera.orthographicSize = 15;
        return camera;
    }

    /// <summary>
    /// Both scenes make this menu, with its Pause child starting hidden.
    /// </summary>
    static void Menu()
    {
        MainMenu menu = Make("Menu", Vector3.zero).AddComponent<MainMenu>();
        menu.Pause = Make("Pause", Vector3.zero, menu.transform);
        menu.Pause.SetActive(false);
    }

    /// <summary>
    /// The collider is returned so a caller can keep it, as the trap does.
    /// </summary>
    static SphereCollider Sphere(GameObject go, float radius, bool trigger)
    {
        SphereCollider sphere = go.AddComponent<SphereCollider>();
        sphere.radius = radius;
        sphere.isTrigger = trigger;
        return sphere;
    }

    static void Box(GameObject go, Vector3 size, bool trigger)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
    }

    /// <summary>
    /// Berry templates are tagged Berry and get a solid sphere of radius 0.3; T picks the berry
    /// kind.
    /// </summary>
    static GameObject Berry<T>(string name, Transform prefabs) where T : berry
    {
        GameObject berry = Make(name, Vector3.zero, prefabs);
        berry.tag = "Berry";
        Sphere(berry, 0.3f, false);
        berry.AddComponent<T>();
        return berry;
    }

    /// <summary>
    /// Every creature gets a solid sphere of radius 0.5, a Rigidbody and speed 5. isWithPlayer
    /// starts true for every kind except BougnouxNeutral.
    /// </summary>
    static T Creature<T>(string name, Transform prefabs) where T : BougnouxScript
    {
        GameObject creature = Make(name, Vector3.zero, prefabs);
        Sphere(creature, 0.5f, false);
        creature.AddComponent<Rigidbody>();
        T script = creature.AddComponent<T>();
        script.speed = 5;
        script.isWithPlayer = !(script is BougnouxNeutral);
        return script;
    }

    /// <summary>
    /// A spawner is a placed object with a renderer.
    /// </summary>
    static Spawner Spawner(string name, Vector3 position)
    {
        GameObject spawner = Make(name, position);
        spawner.AddComponent<MeshRenderer>();
        return spawner.AddComponent<Spawner>();
    }

    /// <summary>
    /// Wave, Burst and Spawn let the wave table read as nested calls, with params gathering the
    /// arguments into each array.
    /// </summary>
    static WaveManager.Wave Wave(params WaveManager.Wave.Burst[] bursts) => new WaveManager.Wave { bursts = bursts };

    static WaveManager.Wave.Burst Burst(params WaveManager.Wave.Burst.EnnemyParameter[] ennemies) => new WaveManager.Wave.Burst { ennemies = ennemies };

    static WaveManager.Wave.Burst.EnnemyParameter Spawn(GameObject ennemy, float delay, Spawner spawner) =>
        new WaveManager.Wave.Burst.EnnemyParameter { ennemy = ennemy, delayBeforeNextEnnemySpawn = delay, spawner = spawner };
}
