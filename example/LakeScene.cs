/*
 * Builds the lake scene in code. BuildLake creates each object, sets its fields and links the
 * pieces to one GameManager. It then passes the canvas, pot and camera to BuildShop, BuildCooking
 * and BuildInventory, which return the menu roots that the GameManager stores. The LureStats and
 * RodStats tables feed the held rods, the lure models on the line, the pickups and the inventory
 * shelf, so all four share the same order. Thing, Box, Ball and Plain are small helpers used
 * throughout, and DayNight turns a night and a day colour into the gradients that the sky, cave
 * and menus take. BuildLake reads the mixer from an Options object that must already exist, so
 * BuildOptions has to run first.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;
using TMPro;
using Febucci.UI;
using HauntedPSX.RenderPipelines.PSX.Runtime;

public static partial class Scenes
{
    /// <summary>
    /// Every lure (name, depth, attraction, weight): the starting one, the shop's five, then the four
    /// pickups'. Every rod (name, distance): the starting one, then the shop's two.
    /// </summary>
    static readonly (string name, float depth, float attraction, float weight)[] LureStats =
    {
        ("Smile Ball", 3, 1, 1), ("Frog Popper", 1.5f, 1.5f, 0.5f), ("Silver Spoon", 4, 1.5f, 1.5f),
        ("Glow Worm", 3, 2.5f, 1), ("Feather Jig", 2, 3, 0.8f), ("Deep Diver", 8, 2, 3),
        ("Bone Hook", 5, 3, 2), ("Moon Shard", 6, 4, 2), ("Old Coin", 4, 3.5f, 2.5f), ("Eye Lure", 10, 5, 3)
    };
    /// <summary>
    /// VisualRods and the inventory's rods array both read rods in this order, so index i names the
    /// same rod in both places.
    /// </summary>
    static readonly (string name, float distance)[] RodStats = { ("Ol' Reliable", 25), ("Long Reach", 35), ("Golden Rod", 50) };

    /// <summary>
    /// Ground and lake bed are on this layer, which the camera, fish and line cast against; the lake's
    /// water is a trigger on layer 4, the player and camera on layer 2.
    /// </summary>
    public const int GroundLayer = 8;

    /// <summary>
    /// The lake: the player starts at the camp (tent 5 m left, pot 5 m right, merchant 6 m behind),
    /// the shore is 8 m ahead, the water 40 m long with its fish, pickups and hole; the cave is
    /// behind the camp. UI on a canvas; the inventory shelf hangs in front of the camera.
    /// </summary>
    public static void BuildLake()
    {
        // The GameManager is filled in across the whole method. Its menu roots and player are set
        // only at the very end, after the three sub-builders return.
        GameManager gm = Add<GameManager>("GameManager");
        gm.gameObject.AddComponent<FishAchievementCheck>();
        gm.fishData = LoadAssets<FishData>("FishData");
        // An Options object must already be in the scene: FindObjectOfType returns null without
        // one, and reading masterMixer would then throw.
        gm.masterMixer = Object.FindObjectOfType<Options>().masterMixer;
        // The player starts owning only the first entries of LureStats and RodStats, written as
        // the same strings.
        gm.acquiredLures = new List<string> { "Smile Ball" };
        gm.acquiredRods = new List<string> { "Ol' Reliable" };
        // These values copy Smile Ball's depth 3, attraction 1 and weight 1, and below them Ol'
        // Reliable's distance 25, so the starting stats agree with the starting items.
        gm.maxDepth = 3;
        gm.weight = 1;
        gm.attractiveness = 1;
        gm.maxDistance = 25;
        gm.tensionDecay = 0.5f;
        gm.currentTime = 27372;
        gm.timeScale = 120;
        gm.selectedColor = Color.yellow;
        gm.unselectedColor = Color.white;
        // The mask for layer 8 is 1 << 8 = 256. It is passed to the rig, the line and every fish.
        LayerMask ground = 1 << GroundLayer;

        // World: ground, water, lake bed, sky, light and the shared volume.
        Box(Thing("Ground", null, new Vector3(0, -0.5f, -12)), new Vector3(60, 1, 40), false).gameObject.layer = GroundLayer;
        // The bed's top is at y -5. The water box, centred at -2.5 with height 5, spans -5 to 0,
        // so it rests exactly on the bed. The ground spans z -32 to 8 and the water z 8 to 48,
        // which puts the shore at z 8.
        Box(Thing("LakeBed", null, new Vector3(0, -5.5f, 28)), new Vector3(50, 1, 40), false).gameObject.layer = GroundLayer;
        GameObject water = Thing("LakeWater", null, new Vector3(0, -2.5f, 28));
        Box(water, new Vector3(50, 5, 40), true);
        // Layer 4 is Unity's built-in Water layer, which the rod's aim mask includes below.
        water.layer = 4;
        water.tag = "Water";
        Volume volume = Add<Volume>("GlobalVolume");
        // The profile is created in memory, so the fog and motion blur overrides start at their
        // defaults. The EndingTrigger later receives this same Volume.
        volume.profile = ScriptableObject.CreateInstance<VolumeProfile>();
        volume.profile.Add<FogVolume>();
        volume.profile.Add<AccumulationMotionBlurVolume>();
        Skybox sky = Add<Skybox>("Sky");
        sky.skyBoxMat = Asset<Material>("SkyMaterial");
        sky.skyBoxColor = DayNight(new Color(0.02f, 0.02f, 0.08f), new Color(0.5f, 0.7f, 1));
        sky.skyColor = DayNight(new Color(0.1f, 0.1f, 0.2f), Color.white);
        sky.fogColor = DayNight(Color.black, new Color(0.8f, 0.85f, 0.9f));
        sky.sunLight = Add<Light>("Sun", null, new Vector3(0, 50, 0));
        sky.v = volume;
        // SkyDome uses followCam rather than objFollow, unlike PlayerShadow below, which follows
        // the player's transform.
        Add<FollowObject>("SkyDome").followCam = true;

        // Player, rod and camera rig.
        GameObject player = Obj("Player", null, new Vector3(0, 1, 0));
        player.tag = "Player";
        // Layer 2 is Unity's built-in Ignore Raycast layer, so raycasts using the default mask
        // skip the player's colliders. The camera is put on it too.
        player.layer = 2;
        PlayerMovement move = player.AddComponent<PlayerMovement>();
        move.audioS = player.AddComponent<AudioSource>();
        move.footsteps = Clips("Footstep", 4);
        // This sphere of radius 3 is a trigger, so it reports overlaps but never blocks movement.
        Ball(player, 3, true);
        player.AddComponent<InteractionController>();
        GameObject body = Thing("PlayerBody", player.transform, Vector3.zero);
        body.AddComponent<AudioSource>();
        PlayerAnimReciever anim = body.AddComponent<PlayerAnimReciever>();
        anim.playerMove = move;
        anim.SFX = Clips("PlayerSound", 2);
        BlinkController blink = body.AddComponent<BlinkController>();
        blink.eyesOpen = Asset<Material>("EyesOpen");
        blink.eyesClosed = Asset<Material>("EyesClosed");
        // The face uses a SkinnedMeshRenderer on its own child object. It starts with the eyesOpen
        // material, and its blink waits are drawn between 2 and 6.
        blink.boyMesh = Obj("PlayerFace", body.transform, new Vector3(0, 0.7f, 0.1f)).AddComponent<SkinnedMeshRenderer>();
        blink.boyMesh.sharedMaterial = blink.eyesOpen;
        blink.minMaxBlinkWait = new Vector2(2, 6);
        Add<FollowObject>("PlayerShadow").objFollow = player.transform;
        VisualRods heldRods = Add<VisualRods>("Rod", player.transform, new Vector3(0.4f, 0.3f, 0.3f));
        // There is one held model per rod, named through Plain (for example "OlReliableHeld"), in
        // RodStats order.
        heldRods.visualRods = RodStats.Select(r => new VisualRods.VisualRod { rodName = r.name, rodObj = Thing(Plain(r.name) + "Held", heldRods.transform, Vector3.zero) }).ToArray();
        // The rod tip is both the line's pin and the lure's start position, so it must exist
        // before the lure and the line are built.
        gm.rodAnchorPoint = Obj("RodTip", heldRods.transform, new Vector3(0, 1.2f, 1)).transform;

        // The target and the camera share the local offset (0, 1, -4), which puts both 4 m behind
        // the rig and 3.5 m above the ground.
        CameraController rig = Add<CameraController>("CameraRig", null, new Vector3(0, 2.5f, 0));
        rig.follow = player.transform;
        rig.vertOffset = 1.5f;
        rig.camTargets = new[] { Obj("CameraTarget", rig.transform, new Vector3(0, 1, -4)).transform };
        GameObject camObj = Obj("MainCamera", rig.transform, new Vector3(0, 1, -4));
        camObj.tag = "MainCamera";
        camObj.layer = 2;
        Transform cam = camObj.transform;
        camObj.AddComponent<Camera>();
        camObj.AddComponent<CameraAudioController>();
        Ball(camObj, 0.2f, true);
        rig.cams = new[] { cam };
        rig.collisionOffset = 0.3f;
        rig.camIgnore = ground;
        rig.aimingMultiplier = 0.5f;
        rig.lureMultiplier = 0.5f;
        rig.camRotSpeed = 1;
        rig.clampAngles = new Vector2(-20, 70);
        rig.rotationAngles = new Vector3(15, 0, 0);
        // This applies the 15-degree starting pitch at once, so the rig already matches
        // rotationAngles before it updates.
        rig.transform.eulerAngles = rig.rotationAngles;
        // PlayerMovement receives the rig's transform, not the camera's, as its cam.
        move.cam = rig.transform;
        CursorVisuals cursor = camObj.AddComponent<CursorVisuals>();
        cursor.cursor = Thing("Cursor", cam, new Vector3(0, 0, 1));
        // The renderer exists because Thing added it. The chained assignment stores the same
        // material on the renderer and in gm.cursorMAT.
        cursor.cursor.GetComponent<MeshRenderer>().material = gm.cursorMAT = Asset<Material>("CursorMaterial");
        cursor.cursorDistance = 1;
        cursor.cursorSpeed = 1;
        cursor.cursorClamps = new Vector2(0.9f, 0.5f);
        gm.cursorPos = cursor.cursor.transform;
        // Both hold points are children of the camera: one centred 1.2 m ahead, one lower and to
        // the right.
        gm.fishHoldPos = Obj("FishHoldPoint", cam, new Vector3(0, -0.1f, 1.2f)).transform;
        gm.fishHoldPos2 = Obj("FishHoldPoint2", cam, new Vector3(0.4f, -0.3f, 1)).transform;

        // The lure, its line, the surface point with bobber and ripples, and the aim arrow.
        GameObject lure = Obj("Lure", null, gm.rodAnchorPoint.position);
        lure.tag = "Lure";
        gm.lureRB = lure.AddComponent<Rigidbody>();
        // Kinematic and without gravity, the lure is not moved by physics at the start. Drag 2
        // only matters once it is made non-kinematic.
        gm.lureRB.isKinematic = true;
        gm.lureRB.drag = 2;
        gm.lureRB.useGravity = false;
        Ball(lure, 0.15f, false);
        lure.AddComponent<AudioSource>();
        LureWaterCheck check = lure.AddComponent<LureWaterCheck>();
        check.hookPoint = Obj("HookPoint", lure.transform, new Vector3(0, 0, 0.1f)).transform;
        check.bubbles = Add<ParticleSystem>("Bubbles", lure.transform).gameObject;
        check.reelAudio = Add<AudioSource>("ReelSound", lure.transform);
        check.SFX = Clips("Splash", 1);
        VisualLures lureModels = Add<VisualLures>("LureModels", lure.transform);
        // Lure models mirror LureStats, with names such as "SmileBallOnLine". All ten are created
        // under LureModels.
        lureModels.visualLures = LureStats.Select(l => new VisualLures.VisualLure { lureName = l.name, lureObj = Thing(Plain(l.name) + "OnLine", lureModels.transform, Vector3.zero) }).ToArray();
        check.visualLures = lureModels.transform;
        // The surface point starts 10 m ahead, and its bobber is built inactive. LureWaterCheck
        // receives the point's transform.
        LineSurfacePointVisuals surface = Add<LineSurfacePointVisuals>("LineSurfacePoint", null, new Vector3(0, 0, 10));
        surface.bobber = Thing("Bobber", surface.transform, Vector3.zero, false);
        surface.bobber.AddComponent<BobberVisuals>();
        surface.waterRipples = Add<ParticleSystem>("WaterRipples", surface.transform);
        check.lineSurfacePoint = surface.transform;
        // The line is a verlet rope pinned to the rod tip and ending at the lure, with nodes 0.3 m
        // apart. The ground mask is its groundIgnore.
        VerletExperiment line = Add<VerletExperiment>("FishingLine");
        line.renderTarget = line.gameObject.AddComponent<LineRenderer>();
        line.pinPosition = gm.rodAnchorPoint;
        line.endAnchor = lure.transform;
        line.iterations = 20;
        line.nodeDistance = 0.3f;
        line.gravity = new Vector3(0, -1, 0);
        line.groundDetector = true;
        line.groundIgnore = ground;
        // The arrow starts inactive, 12 m ahead. FishingController holds its GameObject.
        PlacementArrowVisuals arrow = Add<PlacementArrowVisuals>("PlacementArrow", null, new Vector3(0, 0, 12));
        arrow.gameObject.SetActive(false);
        arrow.arrowUpperPivot = Thing("ArrowHead", arrow.transform, new Vector3(0, 0.5f, 0)).transform;
        arrow.arrowMat = Asset<Material>("ArrowMaterial");
        arrow.valid = Color.green;
        arrow.invalid = Color.red;
        arrow.scale = 0.05f;
        // The player's rod, aiming at the ground and the water.
        FishingController rod = player.AddComponent<FishingController>();
        rod.placementArrow = arrow.gameObject;
        // Shift binds tighter than |, so this is 256 | 16 = 272: the ground layer plus the water
        // layer.
        rod.aimLayers = ground | 1 << 4;

        // Fish: one of each kind in the water, the rare ones further out.
        Vector3[] fishSpots =
        {
            new Vector3(-6, -1.5f, 13), new Vector3(4, -1.5f, 12), new Vector3(-2, -2, 18), new Vector3(7, -2, 19), new Vector3(-9, -2.5f, 24),
            new Vector3(9, -2.5f, 26), new Vector3(-6, -3, 34), new Vector3(7, -3, 36), new Vector3(0, -3.5f, 42)
        };
        // The loop starts at 1, so fishData[0] gets no fish. Fish i takes fishSpots[i - 1], so
        // entry 1 goes to (-6, -1.5, 13).
        for (int i = 1; i < gm.fishData.Count; i++)
        {
            FishData data = gm.fishData[i];
            Fish fish = Add<Fish>(Plain(data.FishName), null, fishSpots[i - 1]);
            fish.fishModel = Thing(Plain(data.FishName) + "Body", fish.transform, Vector3.zero);
            fish.fishAnim = fish.fishModel.AddComponent<Animator>();
            fish.gameObject.AddComponent<AudioSource>();
            Ball(fish.gameObject, 2.5f, true);
            fish.fishType = data.FishName;
            fish.minMoveDistance = 1;
            fish.maxMoveDistance = 4;
            // The swim band runs from y -4.5 to -0.5, inside the water's range of -5 to 0.
            fish.maxHeight = -0.5f;
            fish.minHeight = -4.5f;
            fish.collisionOffset = 0.5f;
            fish.rotationSpeed = 2;
            fish.minWaitTime = 1;
            fish.maxWaitTime = 4;
            fish.minSwimSpeed = 0.25f;
            fish.maxSwimSpeed = 0.5f;
            fish.minBiteSpeed = 1;
            fish.maxBiteSpeed = 2;
            // These stats rise with i. For i = 1, pickiness is 0.25, pullForce 1.2 and
            // biteStrength 0.6; for i = 9 they reach 0.65, 2.8 and 1.4.
            fish.pickiness = 0.2f + 0.05f * i;
            fish.catchDist = 0.3f;
            fish.pullForce = 1 + 0.2f * i;
            fish.biteStrength = 0.5f + 0.1f * i;
            // i / 3 is integer division before conversion, so lureFactor steps: 1 for i = 1 and 2,
            // 2 for 3 to 5, 3 for 6 to 8, and 4 for 9.
            fish.lureFactor = 1 + i / 3;
            fish.fishIgnore = ground;
            fish.catchDialogue = new List<string> { "You caught a " + data.FishName + "!" };
            // The caught dialogue is the fish's description followed by a line built from its
            // Value field.
            fish.caughtDialogue = new List<string> { data.FishDesc, "It is worth $" + data.Value + "." };
        }
        Boids boids = Add<Boids>("FishSchool");
        // The prefab is a live scene object placed at the school centre, and Boids starts with 20
        // of them.
        boids.prefab = Thing("SchoolFish", null, new Vector3(0, -3, 24));
        boids.overridePosition = Obj("SchoolCentre", null, new Vector3(0, -3, 24)).transform;
        boids.initBoids = 20;
        boids.speed = 0.03f;
        boids.sightRange = 3;

        // Lure pickups: two on the water within the first rod's reach, one far out, one by the camp.
        GameObject sparkle = Add<ParticleSystem>("PickupSparkle").gameObject;
        sparkle.SetActive(false);
        Vector3[] pickupSpots = { new Vector3(-8, 0, 16), new Vector3(8, 0, 22), new Vector3(9, 0.5f, -8), new Vector3(-5, -1, 38) };
        for (int i = 0; i < pickupSpots.Length; i++)
        {
            // LureStats entries 6 to 9 come after the shop's five, so spots 0 to 3 get Bone Hook,
            // Moon Shard, Old Coin and Eye Lure in turn. Eye Lure lands at z 38, far out on the
            // water.
            string name = LureStats[6 + i].name;
            GravitateObject pull = Add<GravitateObject>(Plain(name) + "Pickup", null, pickupSpots[i]);
            // The outer trigger of radius 3 surrounds the collectible's own 0.5 sphere.
            // objectToGravitate is set to that inner item below.
            Ball(pull.gameObject, 3, true);
            pull.gravitateSpeed = 3;
            GameObject item = Thing(Plain(name) + "Collectible", pull.transform, Vector3.zero);
            Ball(item, 0.5f, true);
            item.AddComponent<Rotate>().rotateSpeed = new Vector3(0, 90, 0);
            LureCollectible collect = item.AddComponent<LureCollectible>();
            collect.lureName = name;
            collect.particle = sparkle;
            pull.objectToGravitate = item.transform;
        }

        // Camp: tent, pot, fire, and the merchant who comes at night.
        CampTent tent = Thing("Tent", null, new Vector3(-5, 0.5f, 0)).AddComponent<CampTent>();
        Box(tent.gameObject, new Vector3(2, 1, 2), false);
        tent.gameObject.AddComponent<AudioSource>();
        tent.zzz = Thing("Zzz", tent.transform, new Vector3(0, 1.5f, 0));
        tent.zzz.AddComponent<Billboard>().lockX = true;
        tent.sleepDialogue = new List<string> { "You crawl into the tent.", "Goodnight." };
        tent.noSleepDialogue = new List<string> { "You're not tired yet." };
        tent.sleepSound = Asset<AudioClip>("SleepSound");
        CookingPot pot = Thing("CookingPot", null, new Vector3(5, 0.5f, 0)).AddComponent<CookingPot>();
        Box(pot.gameObject, Vector3.one, false);
        pot.gameObject.AddComponent<AudioSource>();
        pot.gameObject.AddComponent<PotAnimEvents>().sfx = Clips("PotSound", 3);
        pot.steamyFish = Thing("SteamyFish", pot.transform, new Vector3(0, 0.8f, 0));
        // The merchant starts inactive at the same spot as MerchantSpawnPoint. Both the spawn
        // point and CampVisuals hold this object.
        GameObject merchant = Thing("Merchant", null, new Vector3(0, 1, -6), false);
        Box(merchant, new Vector3(1, 2, 1), false);
        merchant.AddComponent<AudioSource>();
        Merchant trader = merchant.AddComponent<Merchant>();
        trader.meetDialogue = new List<string> { "Oh! A customer, at this hour.", "Fish for coin, coin for lures. Have a look." };
        trader.merchantDialogues = new[]
        {
            new Merchant.MerchantDialogue { dialogue = new List<string> { "Back again? Good." }, smiling = true },
            new Merchant.MerchantDialogue { dialogue = new List<string> { "The lake is restless tonight." } }
        };
        trader.merchantMat = Asset<Material>("MerchantMaterial");
        // Textures are ordered smiling, then calm. Only the first MerchantDialogue sets smiling;
        // the second leaves it false.
        trader.merchantTextures = new Texture[] { Asset<Texture>("MerchantSmiling"), Asset<Texture>("MerchantCalm") };
        trader.speechBubble = Thing("SpeechBubble", merchant.transform, new Vector3(0, 1.5f, 0));
        trader.speechBubble.AddComponent<Billboard>().lockX = true;
        trader.openShopSound = Asset<AudioClip>("ShopBell");
        MerchantSpawn spawn = Thing("MerchantSpawnPoint", null, new Vector3(0, 1, -6)).AddComponent<MerchantSpawn>();
        spawn.merchant = merchant;
        // GetComponent finds the MeshRenderer that Thing added.
        spawn.spawnRenderer = spawn.GetComponent<MeshRenderer>();
        CampVisuals camp = Add<CampVisuals>("Camp", null, new Vector3(0, 0.3f, -3));
        camp.audioS = Add<AudioSource>("CampfireSound", camp.transform);
        // The campfire sound starts silent.
        camp.audioS.volume = 0;
        camp.campFire = Thing("Campfire", camp.transform, Vector3.zero, false);
        camp.merchant = merchant;
        camp.campSmoke = Add<ParticleSystem>("CampfireSmoke", camp.transform);

        // Cave, sounds and night things.
        GameObject cave = Obj("Cave", null, new Vector3(0, 1, -20));
        Box(cave, new Vector3(10, 4, 10), true);
        cave.AddComponent<CaveMusicTrigger>();
        TimeBasedChangeEnv caveLook = cave.AddComponent<TimeBasedChangeEnv>();
        caveLook.caveShaftMAT = Asset<Material>("CaveShaftMaterial");
        caveLook.caveShaftColor = DayNight(new Color(0.1f, 0.1f, 0.3f), Color.white);
        caveLook.caveLights = new[] { Add<Light>("CaveLight", cave.transform) };
        caveLook.caveLightColor = DayNight(new Color(0.3f, 0.2f, 0.6f), new Color(1, 0.9f, 0.7f));
        gm.musicManager = Add<MusicManager>("MusicManager");
        gm.musicManager.gameObject.AddComponent<AudioSource>();
        gm.musicManager.dayMusic = Asset<AudioClip>("DayMusic");
        gm.musicManager.dayMusicVol = 0.6f;
        gm.musicManager.caveMusic = Asset<AudioClip>("CaveMusic");
        gm.musicManager.caveMusicVol = 0.8f;
        GameObject ambience = Obj("Ambience");
        // Both the lake sound and the crickets are synced with a 0.5 s delay, but only the
        // crickets are given the volume curve.
        AudioSource[] ambient = { Add<AudioSource>("LakeSound", ambience.transform), Add<AudioSource>("Crickets", ambience.transform) };
        TimeSensitiveAudio night = ambience.AddComponent<TimeSensitiveAudio>();
        night.audioS = new[] { ambient[1] };
        // The curve's keys are 1 at 0, 0 at 0.25, 0 again at 0.8, and 1 at 0.9, which holds to the
        // end.
        night.volumeOverTime = new AnimationCurve(new Keyframe(0, 1), new Keyframe(0.25f, 0), new Keyframe(0.8f, 0), new Keyframe(0.9f, 1));
        SyncAudioOnStart sync = ambience.AddComponent<SyncAudioOnStart>();
        sync.delay = 0.5f;
        sync.audioToSync = ambient;
        EnvironmentParticle fireflies = Add<EnvironmentParticle>("Fireflies", null, new Vector3(0, 1, 5));
        fireflies.gameObject.AddComponent<ParticleSystem>();
        // The fireflies fill a 30 by 4 by 8 trigger box centred 5 m ahead of the camp.
        Box(fireflies.gameObject, new Vector3(30, 4, 8), true);
        fireflies.enableTime = 20;
        fireflies.disableTime = 5;
        // The night figure stands at z 70, beyond the water's far edge at z 48, and starts
        // inactive.
        FWController sight = Add<FWController>("NightSight", null, new Vector3(0, 3, 70));
        sight.rarity = 4;
        sight.FW = Thing("NightFigure", sight.transform, Vector3.zero, false);
        // The hole sits at z 24 in the water. Its opening starts inactive and is the only entry in
        // objToEnable, and its EndingTrigger shares the global Volume.
        HoleController hole = Add<HoleController>("Hole", null, new Vector3(0, -2, 24));
        hole.holeAnim = hole.gameObject.AddComponent<Animator>();
        hole.holeAudioS = hole.gameObject.AddComponent<AudioSource>();
        hole.holeSound = Asset<AudioClip>("HoleRumble");
        hole.rarity = 0.8f;
        GameObject opening = Thing("HoleOpening", hole.transform, Vector3.zero, false);
        Box(opening, new Vector3(4, 4, 4), true);
        opening.AddComponent<AudioSource>().clip = Asset<AudioClip>("HoleOpeningSound");
        opening.AddComponent<EndingTrigger>().v = volume;
        hole.objToEnable = new[] { opening };

        // UI: dialogue, sleep screen, shop and cooking menu on the canvas.
        Transform canvas = Ui("LakeUI", null);
        // The new Canvas goes straight into CanvasFindCamera on the same object.
        canvas.gameObject.AddComponent<CanvasFindCamera>().canvas = canvas.gameObject.AddComponent<Canvas>();
        TextController txt = Add<TextController>("Dialogue", canvas);
        txt.gameObject.AddComponent<AudioSource>();
        txt.textBox = Ui("DialogueBox", txt.transform, 0, -150).gameObject;
        // The box starts hidden, 150 below centre. The text and the "(Submit)" prompt are its
        // children, so they are hidden with it.
        txt.textBox.SetActive(false);
        txt.textMesh = Text("DialogueText", txt.textBox.transform);
        txt.dialogueTxtAnimatorPlayer = txt.textMesh.gameObject.AddComponent<TextAnimatorPlayer>();
        // Text Animator's onTextShowed event is wired to the controller's TextShown when the scene
        // is built.
        txt.dialogueTxtAnimatorPlayer.onTextShowed.AddListener(txt.TextShown);
        txt.textNext = Text("DialogueNext", txt.textBox.transform, "(Submit)", 200, -40).gameObject;
        txt.dialogueAdvanceSound = Asset<AudioClip>("DialogueBlip");
        gm.txtController = txt;
        gm.sleepScreen = Img("SleepScreen", canvas);
        // The sleep screen is black with alpha 0, and it starts disabled.
        gm.sleepScreen.color = new Color(0, 0, 0, 0);
        gm.sleepScreen.gameObject.SetActive(false);
        // These builders need the canvas, the pot and the camera made above, so they come last.
        gm.merchantShop = BuildShop(canvas, gm);
        gm.cookingMenu = BuildCooking(canvas, pot);
        gm.inventory = BuildInventory(cam);
        gm.player = player;
    }

    static GameObject BuildShop(Transform canvas, GameManager gm)
    {
        // The shop panel starts inactive, with its items loaded from the ShopItems assets.
        MerchantShopController shop = Ui("MerchantShop", canvas).gameObject.AddComponent<MerchantShopController>();
        Transform s = shop.transform;
        shop.gameObject.SetActive(false);
        shop.shopItems = LoadAssets<ShopItem>("ShopItems").ToArray();
        shop.buyOpen = true;
        shop.inventoryBG = Img("ShopBackground", s);
        shop.inventoryBGColor = DayNight(new Color(0.2f, 0.1f, 0.3f), new Color(0.9f, 0.8f, 0.6f));
        shop.buySellColor = Color.gray;
        // The Buy and Sell headers sit at x -60 and 60, y 120. The header glow starts on Buy, and
        // the row glow starts on the first row at y 60.
        Transform buy = Text("Buy", s, "BUY", -60, 120).transform;
        Transform sell = Text("Sell", s, "SELL", 60, 120).transform;
        shop.buySellGlow = Img("HeaderGlow", s, -60, 120);
        shop.glow2 = Img("RowGlow", s, 0, 60).gameObject;
        shop.glows = new[] { shop.buySellGlow.transform, shop.glow2.transform };
        // Rows makes three empty rows named Row1 to Row3, at y 60, 20 and -20.
        shop.selectionText = Rows(s, 0, 60, "Row", "", "", "");
        // glowPos holds five positions in this order: Buy, Sell, then Row1 to Row3.
        shop.glowPos = new[] { buy, sell }.Concat(shop.selectionText.Select(t => t.transform)).ToArray();
        // There is one SOLD sign per row at x 120, taking that row's y.
        shop.soldSigns = shop.selectionText.Select((t, i) => Text("Sold" + (i + 1), s, "SOLD", 120, t.transform.localPosition.y).gameObject).ToArray();
        shop.walletText = Text("Wallet", s, "", -150, -100);
        shop.costText = Text("Price", s, "", 150, -100);
        // The item, fish and rod pivots all share (150, 0, 0).
        shop.itemPivot = Obj("ItemPivot", s, new Vector3(150, 0, 0)).transform;
        shop.fishPivot = Obj("FishPivot", s, new Vector3(150, 0, 0)).transform;
        shop.rodPivot = Obj("RodPivot", s, new Vector3(150, 0, 0)).transform;
        shop.sfx = Clips("ShopSound", 4);
        shop.audioS = shop.gameObject.AddComponent<AudioSource>();
        shop.audioS2 = Add<AudioSource>("MerchantVoice", s);
        return shop.gameObject;
    }

    static GameObject BuildCooking(Transform canvas, CookingPot pot)
    {
        // The cooking menu starts inactive, with its own DayNight background colours.
        CookingMenu menu = Ui("CookingMenu", canvas).gameObject.AddComponent<CookingMenu>();
        Transform m = menu.transform;
        menu.gameObject.SetActive(false);
        menu.inventoryBG = Img("CookingBackground", m);
        menu.inventoryBGColor = DayNight(new Color(0.2f, 0.1f, 0.1f), new Color(0.9f, 0.7f, 0.5f));
        menu.cookingUI = Ui("CookingUI", m).gameObject;
        Transform ui = menu.cookingUI.transform;
        menu.cookTextColors = new[] { Color.white, Color.gray };
        menu.cookText = Text("CookButton", ui, "COOK", -150, 0);
        menu.ingredientCountText = Text("FishCount", ui, "", -150, -40);
        menu.selectionGlowColor = new[] { Color.yellow, Color.gray };
        menu.selectionGlowImage = Img("SelectionGlow", ui, -150, 0);
        menu.selectionGlow = menu.selectionGlowImage.transform;
        menu.cookSigns = new GameObject[3];
        menu.fishPos = new Transform[3];
        // The three fish spots and their PICKED signs sit at y 60, 20 and -20, from 60 - 40 * i.
        for (int i = 0; i < 3; i++)
        {
            menu.cookSigns[i] = Text("Picked" + (i + 1), ui, "PICKED", 120, 60 - 40 * i).gameObject;
            menu.fishPos[i] = Obj("FishSpot" + (i + 1), ui, new Vector3(0, 60 - 40 * i, 0)).transform;
        }
        // Index 0 is the COOK text and indices 1 to 3 are the fish spots. currentSelectionX starts
        // at 1.
        menu.selectionGlowPos = new[] { menu.cookText.transform }.Concat(menu.fishPos).ToArray();
        // fishModels starts as three null slots.
        menu.fishModels = new GameObject[3];
        menu.fishNameText = Text("FishName", ui, "", 150, 20);
        menu.fishValueText = Text("FishValue", ui, "", 150, -20);
        menu.currentSelectionX = 1;
        menu.sfx = Clips("CookingSound", 3);
        menu.audioS = menu.gameObject.AddComponent<AudioSource>();
        menu.audioS2 = Add<AudioSource>("CookingSound2", m);
        string[] dishes = { "DubiousDish", "AverageDish", "GloriousDish" };
        // The dishes, in order Dubious, Average, Glorious, and the empty plate all sit inactive 1
        // m above the pot. The pot's Animator is added here rather than in BuildLake.
        menu.fishDish = dishes.Select(d => Thing(d, pot.transform, new Vector3(0, 1, 0), false)).ToArray();
        menu.emptyPlate = Thing("EmptyPlate", pot.transform, new Vector3(0, 1, 0), false);
        menu.potAnim = pot.gameObject.AddComponent<Animator>();
        // The fade image starts as transparent black.
        menu.BLK = Img("CookingFade", m);
        menu.BLK.color = new Color(0, 0, 0, 0);
        menu.dishText = Text("DishResult", m, "", 0, 100);
        menu.luckText = Text("Luck", m, "", 0, -100);
        return menu.gameObject;
    }

    /// <summary>
    /// The shelf in front of the camera: lures (two rows of five), the shown rod between its two
    /// arrows, and the fishpedia book. Each item is picked by the ray through the cursor.
    /// </summary>
    static GameObject BuildInventory(Transform cam)
    {
        // The shelf is a child of the camera, so its local positions sit in front of the view. It
        // starts inactive.
        InventoryController inv = Add<InventoryController>("Inventory", cam);
        Transform t = inv.transform;
        inv.gameObject.SetActive(false);
        inv.gameObject.AddComponent<AudioSource>();
        inv.sfx = Clips("InventorySound", 5);
        inv.inventoryBG = Img("InventoryBackground", t);
        inv.inventoryBGColor = DayNight(new Color(0.1f, 0.1f, 0.2f), new Color(0.7f, 0.8f, 0.9f));
        inv.infoTxtObj = Ui("InfoBox", t, 0, -120).gameObject;
        inv.infoTxt = Text("Info", inv.infoTxtObj.transform);
        inv.infoTxtObj.SetActive(false);
        // Column i % 5 sets x from -0.25 to 0.25 in steps of 0.125, and row i / 5 sets y to 0.25
        // or 0.10. For example, i = 7 (Moon Shard) lands at (0, 0.1, 1.2).
        for (int i = 0; i < LureStats.Length; i++)
        {
            var l = LureStats[i];
            GameObject item = Thing(Plain(l.name), t, new Vector3(-0.25f + 0.125f * (i % 5), 0.25f - 0.15f * (i / 5), 1.2f));
            InventoryLure lure = item.AddComponent<InventoryLure>();
            lure.lureName = l.name;
            lure.lureDepth = l.depth;
            lure.lureAttractiveness = l.attraction;
            lure.lureWeight = l.weight;
            // The renderer list reuses the MeshRenderer from Thing, and the collider is the new
            // 0.1 m box.
            lure._renderers = new[] { item.GetComponent<MeshRenderer>() };
            lure._collider = Box(item, new Vector3(0.1f, 0.1f, 0.05f), false);
            lure.equippedSprite = Thing(Plain(l.name) + "Equipped", item.transform, new Vector3(0, -0.06f, 0));
        }
        // All three rods are built at the same spot (-0.45, -0.2), with the arrows at x -0.6 and
        // -0.3 on either side.
        inv.rods = RodStats.Select(r =>
        {
            GameObject rod = Thing(Plain(r.name), t, new Vector3(-0.45f, -0.2f, 1.2f));
            Box(rod, new Vector3(0.1f, 0.3f, 0.05f), false);
            InventoryRod data = rod.AddComponent<InventoryRod>();
            data.rodName = r.name;
            data.rodDistance = r.distance;
            return rod;
        }).ToArray();
        inv.rodEquippedSprite = Thing("RodEquipped", t, new Vector3(-0.45f, -0.38f, 1.2f));
        Box(Thing("RodArrow_L", t, new Vector3(-0.6f, -0.2f, 1.2f)), new Vector3(0.08f, 0.08f, 0.05f), false);
        Box(Thing("RodArrow_R", t, new Vector3(-0.3f, -0.2f, 1.2f)), new Vector3(0.08f, 0.08f, 0.05f), false);
        // The shelf spot matches the book's starting place. The open spot is centred and 0.3
        // closer to the camera.
        inv.fishpediaPositions = new[] { Obj("FishpediaShelfSpot", t, new Vector3(0.4f, -0.2f, 1.2f)).transform, Obj("FishpediaOpenSpot", t, new Vector3(0, 0, 0.9f)).transform };
        inv.fishpediaPos = Obj("Fishpedia", t, new Vector3(0.4f, -0.2f, 1.2f)).transform;
        inv.fishpediaAnim = inv.fishpediaPos.gameObject.AddComponent<Animator>();
        Box(Thing("Fishpedia_InteractionTrigger", inv.fishpediaPos, Vector3.zero), new Vector3(0.2f, 0.25f, 0.05f), false);
        inv.fishModelPos = Obj("FishpediaModel", inv.fishpediaPos, new Vector3(-0.1f, 0, -0.02f)).transform;
        inv.fishpediaText = Obj("FishpediaText", inv.fishpediaPos);
        inv.fishpediaText.SetActive(false);
        // This local helper makes a page line under fishpediaText at x 0.1. Callers space the
        // lines from y 0.1 down to -0.1 in steps of 0.05.
        TextMeshPro Page(string name, float y) => Add<TextMeshPro>(name, inv.fishpediaText.transform, new Vector3(0.1f, y, -0.02f));
        inv.fishNameText = Page("FishName", 0.1f);
        inv.fishDescText = Page("FishDescription", 0.05f);
        inv.fishValueText = Page("FishValue", 0);
        inv.fishRarityText = Page("FishRarity", -0.05f);
        inv.fishPageText = Page("FishPage", -0.1f);
        return inv.gameObject;
    }

    /// <summary>
    /// A name without spaces or quotes, so that `point NAME` can name it.
    /// </summary>
    static string Plain(string name)
    {
        // Only letters and digits are kept, so "Ol' Reliable" becomes "OlReliable" and "Smile
        // Ball" becomes "SmileBall".
        return new string(name.Where(char.IsLetterOrDigit).ToArray());
    }

    /// <summary>
    /// A placeholder object that is drawn (has a renderer), so `show` lists it with its position.
    /// </summary>
    static GameObject Thing(string name, Transform parent, Vector3 localPosition, bool active = true)
    {
        GameObject g = Obj(name, parent, localPosition);
        g.AddComponent<MeshRenderer>();
        // Callers that pass false get an object that already has its renderer but stays hidden
        // until something enables it.
        g.SetActive(active);
        return g;
    }

    static BoxCollider Box(GameObject g, Vector3 size, bool trigger)
    {
        BoxCollider b = g.AddComponent<BoxCollider>();
        b.size = size;
        // A trigger box reports overlaps and blocks nothing, as with the water, cave and
        // fireflies. A solid box blocks, as with the ground and camp props.
        b.isTrigger = trigger;
        return b;
    }

    static SphereCollider Ball(GameObject g, float radius, bool trigger)
    {
        SphereCollider s = g.AddComponent<SphereCollider>();
        s.radius = radius;
        s.isTrigger = trigger;
        return s;
    }

    /// <summary>
    /// Night colour at midnight (normalized time 0 and 1), day colour at noon.
    /// </summary>
    static Gradient DayNight(Color night, Color day)
    {
        Gradient g = new Gradient();
        // Colours blend linearly between the keys, so at 0.25 the sky's skybox colour is (0.26,
        // 0.36, 0.54), halfway between night and day. Alpha stays 1 throughout.
        g.SetKeys(new[] { new GradientColorKey(night, 0), new GradientColorKey(day, 0.5f), new GradientColorKey(night, 1) },
            new[] { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) });
        return g;
    }
}
