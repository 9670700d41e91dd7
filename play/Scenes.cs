/*
 * Builds the game's two scenes in code: Register stores a builder method for each scene name with
 * EngineHost, and each builder makes game objects with Make, adds the game's components and links
 * their fields to one another. Register must run before either scene loads, since it creates the
 * mixer and group that every build reuses. Both builders begin with BuildShared, which creates the
 * canvas and stores its SettingsMenu in the static settings field. Listen and AddSettingsControls
 * read that field, so they must run after BuildShared within the same build. The game builder
 * places the player, resources, animals and interface panels, then prefabs that EngineHost keeps
 * out of the scene.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the game's two scenes from its scripts, as the scene sheet in the design
/// lists them. Sprites and clips are blank, named after the fields that hold them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Scene names are the keys that builders are registered and loaded under, so a load must use
    /// these exact strings.
    /// </summary>
    public const string Menu = "Start and end Screen";
    public const string Game = "Main Game";
    /// <summary>
    /// Resources and prefabs are put on this layer, and the sword's mask 1 &lt;&lt; 8 = 256 has
    /// only this bit set, so a Physics2D query with that mask finds only their colliders.
    /// </summary>
    public const int ResourcesLayer = 8;

    /// <summary>
    /// Created once in Register and shared by every later build, so volume set through it carries
    /// over when a scene is rebuilt.
    /// </summary>
    static AudioMixer mixer;
    static AudioMixerGroup mixerGroup;
    /// <summary>
    /// Reassigned by each BuildShared, so it always points at the SettingsMenu of the scene being
    /// built.
    /// </summary>
    static SettingsMenu settings;

    public static void Register()
    {
        // The mixer exposes only the parameter "volume", so SetFloat on any other name returns
        // false.
        mixer = new AudioMixer("volume");
        mixerGroup = new AudioMixerGroup { name = "Master", audioMixer = mixer };
        EngineHost.RegisterScene(Menu, BuildMenu);
        EngineHost.RegisterScene(Game, BuildGame);
    }

    static void BuildMenu()
    {
        // Must come first, because AddSettingsControls and every Listen call use the settings
        // field that this call sets.
        GameObject canvas = BuildShared();
        AddSettingsControls(canvas.transform);
        GameObject menu = Make("Menu", canvas.transform);
        // The two buttons below call this component's Play and Quit when clicked.
        Buttons buttons = menu.AddComponent<Buttons>();
        // AddButton labels a button with its own name, so "Play" is both the object's name and the
        // text it shows.
        AddButton("Play", menu.transform, buttons.Play);
        AddButton("Quit", menu.transform, buttons.Quit);
    }

    static void BuildGame()
    {
        GameObject canvas = BuildShared();

        // The player sits at the origin, is tagged "Player" and has no parent, so its local
        // position is also its world position.
        GameObject player = Make("Player", null, 0, 0, "Player");
        player.AddComponent<Movement>();
        PlayerHealth playerHealth = player.AddComponent<PlayerHealth>();
        playerHealth.animator = player.AddComponent<Animator>();
        player.AddComponent<BoxCollider2D>();
        // The camera is a child of the player, 10 units back on z, so it follows the player. The
        // "MainCamera" tag lets Camera.main find it.
        GameObject camera = Make("Main Camera", player.transform, 0, 0, "MainCamera");
        camera.transform.localPosition = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        // The range object gets a trigger collider of the default 1 by 1 size, centred on the
        // player.
        GameObject range = Make("Range", player.transform);
        fire fireRange = range.AddComponent<fire>();
        range.AddComponent<BoxCollider2D>().isTrigger = true;
        GameObject hand = Make("Hand", player.transform);
        // Aim is given the player's transform as its target, and the sword parts below hang from
        // the hand.
        hand.AddComponent<aim>().target = player.transform;
        swingSword sword = hand.AddComponent<swingSword>();
        // The sword-swing state is entered while the bool with exactly this parameter name is set,
        // and it lasts at least 0.5 s of game time.
        hand.AddComponent<Animator>().states.Add(("Sword Swing", "swingSword ", 0.5f));
        sword.spriteRenderer = hand.AddComponent<SpriteRenderer>();
        // Both points are children of the hand, so they turn with it. The attack point is 1 unit
        // out and the fire placement 1.5 units out, along the hand's local x.
        sword.attackPoint = Make("AttackPoint", hand.transform, 1, 0).transform;
        sword.firePlacement = Make("FirePlacement", hand.transform, 1.5f, 0).transform;
        // Several components receive the hand object as their "player", while the body that holds
        // the health is passed separately, as at 356.
        playerHealth.Player = hand;

        // These holders are made before any component is added to them, so every component can be
        // wired to the others in any order below. The fire controller alone has no parent.
        GameObject berryText = Make("BerryText", canvas.transform);
        GameObject fireController = Make("fireController");
        GameObject crafting = Make("Crafting", canvas.transform);
        GameObject placedObjectsInfo = Make("PlacedObjectsInfo", canvas.transform);
        GameObject challenges = Make("Challenges", canvas.transform);
        GameObject level = Make("Level", canvas.transform);
        GameObject dayNightObject = Make("DayNight", canvas.transform);

        // The trap has two looks. Animals get armedTrap, named "Trap", and the trap prefab starts
        // with openTrap, named "setTrap".
        Sprite armedTrap = new Sprite("Trap");
        Sprite openTrap = new Sprite("setTrap");
        // AddResource also uses the tag as the sprite name, so "Tree" and "Tree1" both show a
        // sprite named "Wood".
        AddResource("Tree", "Wood", 3, 0, berryText, challenges);
        AddResource("Tree1", "Wood", -4, 2, berryText, challenges);
        AddResource("Stone", "Stone", -3, 0, berryText, challenges);
        AddResource("Stone1", "Stone", 4, -3, berryText, challenges);
        AddResource("BerryBush", "berryBush", 0, 3, berryText, challenges);
        AddResource("BerryBush1", "berryBush", -2, -3, berryText, challenges);
        // The array holds x, y pairs. Sheep i takes entries 2i and 2i + 1, so for i = 1, "Sheep1"
        // stands at (-6, -4).
        float[] sheepPlaces = { 6, 4, -6, -4, 10, 0 };
        for (int i = 0; i < 3; i++)
        {
            // Only the first copy is left unnumbered, which gives the names Sheep, Sheep1 and
            // Sheep2.
            GameObject sheep = AddResource(i == 0 ? "Sheep" : "Sheep" + i, "Sheep", sheepPlaces[2 * i], sheepPlaces[2 * i + 1], berryText, challenges);
            sheep.AddComponent<AI>().Trap = armedTrap;
        }
        float[] catPlaces = { 15, 10, -15, 10, 15, -10 };
        // The cats are kept in this array so that the day-night cycle can be given all three at
        // 389.
        GameObject[] cats = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Cats stand at (15, 10), (-15, 10) and (15, -10). Each one gets its own CatAI, linked
            // to the player and to its own transform.
            cats[i] = AddResource(i == 0 ? "Cat" : "Cat" + i, "Cat", catPlaces[2 * i], catPlaces[2 * i + 1], berryText, challenges);
            CatAI catAI = cats[i].AddComponent<CatAI>();
            catAI.player = player.transform;
            catAI.cat = cats[i].transform;
            catAI.Trap = armedTrap;
        }

        setNumber counts = berryText.AddComponent<setNumber>();
        counts.totalAmountOfBerries = AddText("BerryCount", berryText.transform);
        counts.totalAmountOfStone = AddText("StoneCount", berryText.transform);
        counts.totalAmountOfWood = AddText("WoodCount", berryText.transform);
        counts.totalAmountOfMeat = AddText("MeatCount", berryText.transform);
        // Each bar is a 0 to 1 slider. Its fill image is a child of the slider, and it has its own
        // red-to-green gradient.
        counts.slider = AddSlider("Hunger", berryText.transform, 0, 1);
        counts.gradient = RedToGreen();
        counts.fill = AddImage("HungerFill", counts.slider.transform);
        counts.slider2 = AddSlider("Cold", berryText.transform, 0, 1);
        counts.gradient2 = RedToGreen();
        counts.fill2 = AddImage("ColdFill", counts.slider2.transform);
        counts.Flame = fireController;
        counts.Crafting = crafting;
        counts.Player = hand;
        // The PlayerHealth field receives the player's body object, while the hand goes to Player
        // just above.
        counts.PlayerHealth = player;
        counts.nightDay = dayNightObject;

        reFlame flame = fireController.AddComponent<reFlame>();
        // Both prompts start with their text already set. reFlame receives their game objects
        // rather than the Text components.
        flame.Info = AddText("FireInfo", canvas.transform, "Press E to light the fire: 20 wood, 10 stone").gameObject;
        flame.Info2 = AddText("TrapInfo", canvas.transform, "Press E to set the trap: 30 wood").gameObject;
        flame.Fire2 = range;
        flame.text = berryText;
        flame.player = hand;
        flame.challenge = challenges;
        // The range's fire component is linked to the day-night object and to the fire controller.
        fireRange.cold = dayNightObject;
        fireRange.Fire = fireController;

        BuildCrafting(crafting, hand);
        BuildPlacedObjectsInfo(placedObjectsInfo, challenges, crafting);
        BuildChallenges(challenges, canvas, level);

        LevelBar levelBar = level.AddComponent<LevelBar>();
        // The level bar is built like the hunger and cold bars: a 0 to 1 slider with a gradient
        // and a child fill image.
        levelBar.slider = AddSlider("LevelBar", level.transform, 0, 1);
        levelBar.gradient = RedToGreen();
        levelBar.fill = AddImage("LevelFill", levelBar.slider.transform);
        levelBar.Level = AddText("LevelNumber", level.transform);
        levelBar.craftingMenu = crafting;
        levelBar.Challenges = challenges;

        dayNight cycle = dayNightObject.AddComponent<dayNight>();
        cycle.image = AddImage("NightOverlay", dayNightObject.transform);
        // The night overlay is given opaque black as its colour.
        cycle.color = new Color(0, 0, 0, 1);
        cycle.SunMoon = AddImage("SunMoon", dayNightObject.transform);
        cycle.Sun = new Sprite("Sun");
        cycle.Moon = new Sprite("Moon");
        // The sun and moon image starts out showing the sun.
        cycle.SunMoon.sprite = cycle.Sun;
        cycle.Coldness = berryText;
        cycle.Cat = cats[0];
        cycle.Cat1 = cats[1];
        cycle.Cat2 = cats[2];
        cycle.level = level;

        // The health slider is a direct child of the canvas. Its healthBar component sits on the
        // slider's own object, and PlayerHealth is linked to that component.
        Slider healthSlider = AddSlider("HealthBar", canvas.transform, 0, 1);
        healthBar bar = healthSlider.gameObject.AddComponent<healthBar>();
        bar.slider = healthSlider;
        bar.gradient = RedToGreen();
        bar.fill = AddImage("HealthFill", healthSlider.transform);
        playerHealth.HealthBar = bar;

        // The pause menu lives on the canvas. Its panel holds Resume, Menu and Quit buttons and
        // its own set of settings controls.
        PauseMenu pause = canvas.AddComponent<PauseMenu>();
        pause.pauseMenuUI = Make("PauseMenu", canvas.transform);
        AddButton("Resume", pause.pauseMenuUI.transform, pause.Resume);
        AddButton("Menu", pause.pauseMenuUI.transform, pause.LoadMenu);
        AddButton("Quit", pause.pauseMenuUI.transform, pause.QuitGame);
        // In the game scene this is the only AddSettingsControls call, so the SettingsMenu's
        // control fields point at the pause panel's controls.
        AddSettingsControls(pause.pauseMenuUI.transform);
        // The panel is hidden last, after all of its children have been added.
        pause.pauseMenuUI.SetActive(false);

        sword.text = berryText;
        sword.health = player;
        sword.placedGameObjects = placedObjectsInfo;
        // The sword's resource mask selects only ResourcesLayer, which is set on every resource
        // and every MakePrefab prefab.
        sword.resourceLayers = 1 << ResourcesLayer;
        sword.holdingBerries = new Sprite("holdingBerries");
        sword.holdingSwords = new Sprite("holdingSwords");
        sword.holdingMeats = new Sprite("holdingMeats");
        sword.holdingCampFire = new Sprite("holdingCampFire");
        sword.holdingWalls = new Sprite("holdingWalls");
        sword.holdingTraps = new Sprite("holdingTraps");
        sword.holdingSpikes = new Sprite("holdingSpikes");
        sword.holdingTrees = new Sprite("holdingTrees");
        sword.holdingStones = new Sprite("holdingStones");
        sword.holdingBows = new Sprite("holdingBows");
        sword.holdingRemovers = new Sprite("holdingRemovers");
        sword.noFlame = new Sprite("noFlame");
        sword.Fire = new Sprite("Fire");
        // The prefabs need the trap sprites and the sword's flame sprites assigned above, so this
        // call comes last.
        BuildPrefabs(sword, armedTrap, openTrap);
    }

    // The audio manager and the canvas with the settings menu, in both scenes.
    static GameObject BuildShared()
    {
        GameObject manager = Make("AudioManager");
        // Every sound plays through the shared "Master" group.
        audioManger audio = manager.AddComponent<audioManger>();
        audio.mixer = mixerGroup;
        List<sound> sounds = new List<sound>();
        // These 25 effects are each one-second clips, each named the same as its sound entry.
        foreach (string name in new[] { "Hover", "Click", "Success", "Die", "Player hurt 1", "Player hurt 2", "Player hurt 3",
            "Player hurt 4", "Player hurt 5", "Eating 1", "Eating 2", "Placing Gameobject", "Hitting bush 1", "Hitting bush 2",
            "Stone hit 1", "Stone hit 2", "Stone hit 3", "Stone hit 4", "Hit Tree 1", "Hit Tree 2", "Hit Tree 3", "Hit Tree 4",
            "Hitting animal 1", "Hitting animal 2", "Hitting animal 3" })
        {
            sounds.Add(new sound { name = name, clip = new AudioClip(name, 1f), volume = 1f, pitch = 1f });
        }
        // The three music clips are 60, 57 and 55 seconds long.
        sounds.Add(new sound { name = "Music Day", clip = new AudioClip("Music Day", 60f), volume = 1f, pitch = 1f });
        sounds.Add(new sound { name = "Music Day 2", clip = new AudioClip("Music Day 2", 57f), volume = 1f, pitch = 1f });
        sounds.Add(new sound { name = "Music 2", clip = new AudioClip("Music 2", 55f), volume = 1f, pitch = 1f });
        audio.sounds = sounds.ToArray();

        GameObject canvas = Make("Canvas");
        // Both scenes get a new SettingsMenu on their canvas, linked to the one shared mixer.
        settings = canvas.AddComponent<SettingsMenu>();
        settings.audioMixer = mixer;
        return canvas;
    }

    static void AddSettingsControls(Transform parent)
    {
        SettingsMenu menu = settings;
        // The volume slider runs from -80 to 0, and each change of value calls SetVolume.
        menu.Volume = AddSlider("Volume", parent, -80, 0);
        menu.Volume.onValueChanged += menu.SetVolume;
        // Each toggle plays the hover and click sounds through Listen and also calls its own
        // handler.
        menu.SFX = AddToggle("SFX", parent, menu.setSoundEffects);
        menu.Music = AddToggle("Music", parent, menu.setMusic);
        menu.Fullscreen = AddToggle("Fullscreen", parent, menu.SetFullscreen);
        // The resolution dropdown is created with no options added here, and each change of value
        // calls SetResolution.
        menu.resolutionDropdown = Listen(Make("Resolution", parent).AddComponent<TMP_Dropdown>());
        menu.resolutionDropdown.onValueChanged += menu.SetResolution;
    }

    static void BuildCrafting(GameObject crafting, GameObject hand)
    {
        // The crafting menu has eight slots. Each slot is an image with a button whose click calls
        // the matching Crafting method, and each slot's transform is also stored in the sprite
        // fields.
        Crafting recipes = crafting.AddComponent<Crafting>();
        recipes.player = hand;
        recipes.questionMark = new Sprite("questionMark");
        recipes.campfire = new Sprite("campfire");
        recipes.Wall = new Sprite("Wall");
        recipes.trap = new Sprite("trap");
        recipes.spike = new Sprite("spike");
        recipes.Tree = new Sprite("Tree");
        recipes.Stone = new Sprite("Stone");
        recipes.Bow = new Sprite("Bow");
        recipes.Remover = new Sprite("Remover");
        recipes.spriteRenderer = AddSlot("campFire", crafting, recipes.campFire);
        recipes.spriteRenderer2 = AddSlot("Walls", crafting, recipes.Walls);
        recipes.spriteRenderer3 = AddSlot("Trap", crafting, recipes.Trap);
        recipes.spriteRenderer4 = AddSlot("Spikes", crafting, recipes.Spikes);
        recipes.spriteRenderer5 = AddSlot("Trees", crafting, recipes.Trees);
        recipes.spriteRenderer6 = AddSlot("Stones", crafting, recipes.Stones);
        recipes.spriteRenderer7 = AddSlot("Bows", crafting, recipes.Bows);
        recipes.spriteRenderer8 = AddSlot("Removers", crafting, recipes.Removers);
        recipes.sprite = recipes.spriteRenderer.transform;
        recipes.sprite2 = recipes.spriteRenderer2.transform;
        recipes.sprite3 = recipes.spriteRenderer3.transform;
        recipes.sprite4 = recipes.spriteRenderer4.transform;
        recipes.sprite5 = recipes.spriteRenderer5.transform;
        recipes.sprite6 = recipes.spriteRenderer6.transform;
        recipes.sprite7 = recipes.spriteRenderer7.transform;
        recipes.sprite8 = recipes.spriteRenderer8.transform;
    }

    /// <summary>
    /// The slot's image is returned, and its button runs the chosen recipe method as well as the
    /// click sound from Listen.
    /// </summary>
    static Image AddSlot(string name, GameObject crafting, Action choose)
    {
        Image slot = AddImage(name, crafting.transform);
        Listen(slot.gameObject.AddComponent<Button>()).onClick += choose;
        return slot;
    }

    static void BuildPlacedObjectsInfo(GameObject info, GameObject challenges, GameObject crafting)
    {
        // Each item gets two texts: how many have been placed or crafted, and the limit for that
        // item.
        AmountOfPlacedObjects amounts = info.AddComponent<AmountOfPlacedObjects>();
        amounts.challenge = challenges;
        amounts.crafting = crafting;
        Transform parent = info.transform;
        // All sixteen texts start empty; AddText's default is an empty string.
        amounts.AmountOfTraps = AddText("PlacedTraps", parent);
        amounts.MaxAmountOfTraps = AddText("MaxPlacedTraps", parent);
        amounts.AmountOfSpikes = AddText("PlacedSpikes", parent);
        amounts.MaxAmountOfSpikes = AddText("MaxPlacedSpikes", parent);
        amounts.AmountOfTrees = AddText("PlacedTrees", parent);
        amounts.MaxAmountOfTrees = AddText("MaxPlacedTrees", parent);
        amounts.AmountOfStones = AddText("PlacedStones", parent);
        amounts.MaxAmountOfStones = AddText("MaxPlacedStones", parent);
        amounts.AmountOfWalls = AddText("PlacedWalls", parent);
        amounts.MaxAmountOfWalls = AddText("MaxPlacedWalls", parent);
        amounts.AmountOfCampfires = AddText("PlacedCampfires", parent);
        amounts.MaxAmountOfCampfires = AddText("MaxPlacedCampfires", parent);
        amounts.AmountOfCraftedBows = AddText("CraftedBows", parent);
        amounts.MaxAmountOfCraftedBows = AddText("MaxCraftedBows", parent);
        amounts.AmountOfCraftedRemovers = AddText("CraftedRemovers", parent);
        amounts.MaxAmountOfCraftedRemovers = AddText("MaxCraftedRemovers", parent);
    }

    static void BuildChallenges(GameObject challenges, GameObject canvas, GameObject level)
    {
        Challenge challenge = challenges.AddComponent<Challenge>();
        // An Animator is added with no states listed, so its state stays idle.
        challenges.AddComponent<Animator>();
        challenge.level = level;
        challenge.KillCatsChallenge = Make("KillCatsChallenge", challenges.transform);
        challenge.KillSheepChallenge = Make("KillSheepChallenge", challenges.transform);
        challenge.placedWallsChallenge = Make("placedWallsChallenge", challenges.transform);
        challenge.placedSpikesChallenge = Make("placedSpikesChallenge", challenges.transform);
        challenge.DestroyCampfiresChallenge = Make("DestroyCampfiresChallenge", challenges.transform);
        challenge.setTrapChallenge = Make("setTrapChallenge", challenges.transform);
        // Each count text is a child of its own challenge panel, so it is hidden whenever that
        // panel is.
        challenge.amountOfKilledCats = AddText("CatsKilled", challenge.KillCatsChallenge.transform);
        challenge.amountOfKilledSheep = AddText("SheepKilled", challenge.KillSheepChallenge.transform);
        challenge.amountOfPlacedWalls = AddText("WallsPlaced", challenge.placedWallsChallenge.transform);
        challenge.amountOfPlacedSpikes = AddText("SpikesPlaced", challenge.placedSpikesChallenge.transform);
        challenge.amountOfDestroyedCampfires = AddText("CampfiresDestroyed", challenge.DestroyCampfiresChallenge.transform);
        challenge.amountOfSetTraps = AddText("TrapsSet", challenge.setTrapChallenge.transform);
        foreach (GameObject panel in new[] { challenge.KillCatsChallenge, challenge.KillSheepChallenge, challenge.placedWallsChallenge,
            challenge.placedSpikesChallenge, challenge.DestroyCampfiresChallenge, challenge.setTrapChallenge })
        {
            // All six challenge panels start hidden.
            panel.SetActive(false);
        }
    }

    // Prefabs, kept outside the scene; the sword places copies of them.
    static void BuildPrefabs(swingSword sword, Sprite armedTrap, Sprite openTrap)
    {
        // The campfire starts with the no-flame sprite and has a playFire component that holds the
        // lit sprite, plus a 44-second campfire clip.
        sword.Campfire = MakePrefab("Campfire", "Campfire", sword.noFlame);
        sword.Campfire.AddComponent<playFire>().onFire = sword.Fire;
        sword.Campfire.AddComponent<AudioSource>().clip = new AudioClip("Campfire", 44f);
        // The child is tagged "Fire" and has a 4 by 4 trigger that marks the area around the
        // campfire.
        GameObject fireArea = Make("FireArea", sword.Campfire.transform, 0, 0, "Fire");
        BoxCollider2D fireTrigger = fireArea.AddComponent<BoxCollider2D>();
        fireTrigger.isTrigger = true;
        fireTrigger.size = new Vector3(4, 4, 0);

        sword.Wall = MakePrefab("Wall", "Wall", new Sprite("Wall"));
        sword.Trap = MakePrefab("Trap", "Trap", openTrap);
        // A trap is a trigger, so other colliders can pass through it instead of being stopped.
        sword.Trap.GetComponent<BoxCollider2D>().isTrigger = true;
        sword.Trap.GetComponent<updateResources>().setTrap = openTrap;
        // The TrapSet child has a 3 by 3 trigger and a spriteInfo that holds the trap's renderer
        // and both of its looks.
        GameObject trapSet = Make("TrapSet", sword.Trap.transform, 0, 0, "TrapSet");
        sword.Trap.AddComponent<colWithSheep>().SpriteChanger = trapSet;
        spriteInfo trapInfo = trapSet.AddComponent<spriteInfo>();
        trapInfo.trap = sword.Trap.GetComponent<SpriteRenderer>();
        trapInfo.Trap = armedTrap;
        trapInfo.setTrap = openTrap;
        BoxCollider2D trapTrigger = trapSet.AddComponent<BoxCollider2D>();
        trapTrigger.isTrigger = true;
        trapTrigger.size = new Vector3(3, 3, 0);
        sword.Spike = MakePrefab("Spike", "Spike", new Sprite("Spike"));
        // The placed tree and stone prefabs take the same tags, Wood and Stone, as the scene's
        // resources of those kinds.
        sword.Tree = MakePrefab("Tree", "Wood", new Sprite("Tree"));
        sword.Stone = MakePrefab("Stone", "Stone", new Sprite("Stone"));

        // The arrow is not made with MakePrefab, so it keeps the default layer and tag and has no
        // updateResources. Its trigger is only 0.3 units square.
        sword.Arrow = Make("Arrow");
        sword.Arrow.AddComponent<arrowMovement>();
        sword.Arrow.AddComponent<SpriteRenderer>().sprite = new Sprite("Arrow");
        BoxCollider2D arrowTrigger = sword.Arrow.AddComponent<BoxCollider2D>();
        arrowTrigger.isTrigger = true;
        arrowTrigger.size = new Vector3(0.3f, 0.3f, 0);

        // All seven prefabs are taken out of the live scene, so only copies made from them take
        // part in play.
        foreach (GameObject prefab in new[] { sword.Campfire, sword.Wall, sword.Trap, sword.Spike, sword.Tree, sword.Stone, sword.Arrow })
        {
            EngineHost.KeepOutOfScene(prefab);
        }
    }

    static GameObject MakePrefab(string name, string tag, Sprite sprite)
    {
        GameObject prefab = Make(name, null, 0, 0, tag);
        // Each prefab is given the resource layer, a sprite renderer, a 1 by 1 collider and an
        // updateResources whose Resource is the prefab itself.
        prefab.layer = ResourcesLayer;
        prefab.AddComponent<SpriteRenderer>().sprite = sprite;
        prefab.AddComponent<BoxCollider2D>();
        prefab.AddComponent<updateResources>().Resource = prefab;
        return prefab;
    }

    static GameObject AddResource(string name, string tag, float x, float y, GameObject berryText, GameObject challenges)
    {
        // A resource has no parent, so x and y are world coordinates, and its tag also names its
        // sprite.
        GameObject resource = Make(name, null, x, y, tag);
        resource.layer = ResourcesLayer;
        resource.AddComponent<SpriteRenderer>().sprite = new Sprite(tag);
        resource.AddComponent<BoxCollider2D>();
        // Hits on a resource update the counts on berryText and report to the challenges object.
        updateResources hits = resource.AddComponent<updateResources>();
        hits.Resource = resource;
        hits.text = berryText;
        hits.challenge = challenges;
        return resource;
    }

    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        // The parent is set before the local position, so x and y are measured from the parent
        // when there is one, and from the world when there is none.
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.parent = parent;
        made.transform.localPosition = new Vector3(x, y, 0);
        return made;
    }

    static Text AddText(string name, Transform parent, string text = "")
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image AddImage(string name, Transform parent)
    {
        // The image is made with no sprite.
        return Make(name, parent).AddComponent<Image>();
    }

    static Slider AddSlider(string name, Transform parent, float min, float max)
    {
        // Listen is called before the range is set, so every slider gets the hover and click
        // sounds.
        Slider slider = Listen(Make(name, parent).AddComponent<Slider>());
        slider.minValue = min;
        slider.maxValue = max;
        return slider;
    }

    static Toggle AddToggle(string name, Transform parent, Action<bool> changed)
    {
        Toggle toggle = Listen(Make(name, parent).AddComponent<Toggle>());
        toggle.onValueChanged += changed;
        return toggle;
    }

    static void AddButton(string name, Transform parent, Action click)
    {
        // A button is a Text object carrying a Button component, so "show" prints it as text with
        // its name as the label.
        Text label = AddText(name, parent, name);
        Listen(label.gameObject.AddComponent<Button>()).onClick += click;
    }

    // Every control hovers to the settings menu's hover sound and clicks to its click sound.
    static T Listen<T>(T control) where T : Selectable
    {
        control.onPointerEnter += settings.playHover;
        control.onPointerClick += settings.playClick;
        return control;
    }

    /// <summary>
    /// A new gradient is made on each call, so no two bars share one object.
    /// </summary>
    static Gradient RedToGreen()
    {
        return new Gradient { from = new Color(1, 0, 0, 1), to = new Color(0, 1, 0, 1) };
    }
}
