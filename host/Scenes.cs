/*
 * Builds every scene from code. Register stores one builder per scene name in
 * SceneManager.builders. Each stored action prints "scene NAME" and then creates that scene's
 * objects, so Clear and Failed, which share EndScene, differ only in that printed name. The
 * builders create objects through Make, Ui and Group, place them with At, attach the game's
 * scripts, and wire their fields either directly or through Serialize, which also reaches
 * non-public fields. Creation order matters, because child indices follow the order in which
 * children are made.
 */
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The scenes, built in code: each holds what its scripts look up, by the names, tags, child
/// indices and fields that they use. Missing art is an empty object.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Add("Title", TitleScene);
        Add("Main", MainScene);
        Add("Clear", EndScene);
        Add("Failed", EndScene);
    }

    static void Add(string name, Action build)
    {
        // The indexer replaces any builder already stored under the name. Nothing is built here:
        // the objects are created each time the stored action runs, after the printed line.
        SceneManager.builders[name] = () =>
        {
            Console.WriteLine("scene " + name);
            build();
        };
    }

    static void TitleScene()
    {
        GameObject canvas = Ui("Canvas");
        Dropdown dropdown = Ui("Dropdown", canvas).AddComponent<Dropdown>();
        // The start button's dropdownManager gets the Dropdown through its dropdownComponent
        // field, which Serialize sets whether or not it is public.
        Serialize(Ui("StartButton", canvas).AddComponent<dropdownManager>(), "dropdownComponent", dropdown);
        CameraSwitch cameraSwitch = Group("CameraSwitch", "view1", "view2 (off)").AddComponent<CameraSwitch>();
        // objects follows child order: view1, which is active, then view2, which starts off.
        cameraSwitch.objects = new[] { cameraSwitch.transform.GetChild(0).gameObject, cameraSwitch.transform.GetChild(1).gameObject };
        cameraSwitch.text = Ui("cameraName", canvas).AddComponent<Text>();
    }

    /* Clear and Failed */
    static void EndScene()
    {
        Ui("backToTitle", Ui("Canvas")).AddComponent<backToTitle>();
    }

    static void MainScene()
    {
        // The canvas; its child 1 carries the gauges.
        GameObject canvas = Ui("Canvas");
        canvas.tag = "canvas";
        // title is made first so that gauges becomes the canvas's child 1.
        Ui("title", canvas);
        GameObject gauges = Ui("gauges", canvas);
        // The gauge controller's parts are set directly through its fields. The town groups below
        // are assigned to it as they are made.
        pubGageController gage = gauges.AddComponent<pubGageController>();
        gage.impart1 = Ui("impart1", gauges);
        gage.impart2 = Ui("impart2", gauges);
        gage.im1 = Ui("im1", gauges).AddComponent<Image>();
        gage.im2 = Ui("im2", gauges).AddComponent<Image>();
        Ui("statistics", gauges).AddComponent<Text>();

        // The evaluation screen: its Starts run before timeController's Start hides it.
        GameObject evaluation = Ui("evaluation");
        GameObject display = Ui("display", evaluation);
        display.AddComponent<conditionValues>();
        foreach (string name in new[] { "money", "indi", "ente" })
        {
            // Each row gets a plain label and a value child that carries a TextMeshProUGUI.
            GameObject row = Ui(name, display);
            Ui("label", row);
            Ui("value", row).AddComponent<TextMeshProUGUI>();
        }
        foreach (string name in new[] { "frame", "week", "moneyLabel", "indexLabel", "costLabel" })
        {
            Ui(name, display);
        }
        Ui("minus", display).AddComponent<TextMeshProUGUI>();
        GameObject explanation = Ui("explanation", evaluation);
        explanation.AddComponent<explainationController>();
        Ui("text", explanation).AddComponent<TextMeshProUGUI>();
        // The three panels share the same evaluation root and display. They differ in their
        // controller type and in how many orders they hold: 3, 5 and 7.
        var panel1 = Ui("panel1", evaluation).AddComponent<sliderController>();
        panel1.original = evaluation;
        panel1.conVal = display;
        Orders(panel1.gameObject, 3, explanation, display);
        var panel2 = Ui("panel2", evaluation).AddComponent<sliderController2>();
        panel2.original = evaluation;
        panel2.conVal = display;
        Orders(panel2.gameObject, 5, explanation, display);
        var panel3 = Ui("panel3", evaluation).AddComponent<sliderController3>();
        panel3.original = evaluation;
        panel3.conVal = display;
        Orders(panel3.gameObject, 7, explanation, display);

        GameObject clock = Ui("timeController");
        timeController time = clock.AddComponent<timeController>();
        clock.AddComponent<AudioSource>();
        Ui("calendar", clock);
        Ui("days", clock).AddComponent<TextMeshProUGUI>();
        Ui("weeks", clock).AddComponent<TextMeshProUGUI>();
        // These fields refer to the objects built above, so this block has to follow the
        // evaluation screen.
        time.display = display;
        time.original = evaluation;
        time.slider1 = panel1.gameObject;
        time.slider2 = panel2.gameObject;
        time.slider3 = panel3.gameObject;

        // The cameras: the sixth child is the full-screen camera.
        GameObject cameras = Group("cameras", "camera1", "camera2", "camera3", "camera4", "camera5", "fullScreenCamera (off)");
        cameras.tag = "MainCamera";
        cameras.AddComponent<cameraSwitching>();
        // Every child gets a Camera, including the inactive full-screen one.
        for (int i = 0; i < cameras.transform.childCount; i++)
        {
            cameras.transform.GetChild(i).gameObject.AddComponent<Camera>();
        }
        var chasing = Make("cameraChasing").AddComponent<cameraChasing>();
        // cameraChasing's camera is a separate root named MainCamera, with the default Untagged
        // tag.
        chasing.mainCamera = Make("MainCamera").AddComponent<Camera>();
        chasing.rotationSpeed = new Vector2(0.2f, 0.2f);

        // The town.
        gage.stationeries = Group("stationeries", "ecoStationeries (off)", "generalStationeries (off)", "educating (off)", "trashPoster (off)");
        gage.stationeries.AddComponent<stationerySwitching>();
        // With this Collider, stationeries can be the other object of a touch command, which hands
        // other's Collider to the handler. foods gets one below in the same way.
        gage.stationeries.AddComponent<Collider>();
        gage.cardboard = Group("cardboard", "cardboard1", "cardboard2", "signboard (off)");
        gage.cardboard.AddComponent<cardboardController>();
        gage.cars = Group("cars", "geneCars1", "ecoCars1 (off)", "geneCars2", "ecoCars2 (off)");
        gage.cars.AddComponent<automobilesController>();
        // blues1 and blues2 sit under ecoCars1 and ecoCars2, at child indices 1 and 3, so they
        // start inactive in the hierarchy along with their parents.
        Make("blues1", gage.cars.transform.GetChild(1).gameObject);
        Make("blues2", gage.cars.transform.GetChild(3).gameObject);
        gage.garbageDisposalSite = Make("garbageDisposalSite");
        var garbage = gage.garbageDisposalSite.AddComponent<garbageCreator>();
        // The array holds garbage at index 0 and sortedGarbage at index 1.
        garbage.garbagePrefabs = new[] { GameObject.Prefab("garbage"), GameObject.Prefab("sortedGarbage") };
        // site1 ends up at (40, 0, -40) and site2 at (50, 0, -40), both as children of the
        // disposal site.
        garbage.garbageSite1 = At(Make("site1", gage.garbageDisposalSite), 40, -40);
        garbage.garbageSite2 = At(Make("site2", gage.garbageDisposalSite), 50, -40);
        gage.park = Group("park", "ecoSupplies (off)", "geneSupplies", "playset1", "playset2 (off)");
        gage.park.AddComponent<parkSuppliesController>();
        gage.media = Group("media", "ad1", "ad2 (off)", "ad3 (off)", "mobileRecyclingSpace (off)", "come1 (off)", "come2 (off)");
        gage.media.AddComponent<mediaController>();
        gage.plaFreeer = Group("plaFreeer", "fewer (off)", "majority (off)");
        gage.plaFreeer.AddComponent<plafreeerController>();
        gage.trashbox = Group("trashbox", "bottleBoxes (off)", "umbrellaBoxes (off)", "bottleBoxes2 (off)", "umbrellaBoxes2 (off)", "trash");
        gage.trashbox.AddComponent<trashboxController>();
        GameObject foods = At(Group("foods", "food (off)", "plaWares (off)", "geneWares (off)"), 21, -22);
        foods.tag = "foods";
        foods.AddComponent<foodsController>();
        foods.AddComponent<Collider>();

        // The people placed in the scene.
        var blue = new Material { name = "blue" };
        Pedestrian(At(Make("pedestrian1", tag: "pedestrians"), 5, 20), blue);
        Pedestrian(At(Make("pedestrian2", tag: "pedestrians"), 40, 20), blue);
        Pedestrian(At(Make("freeer", tag: "freeer"), 60, 20), blue);
        Shopper(At(Make("shopper", tag: "buy"), 5, -10));
        Diner(At(Make("diner", tag: "people"), 15, -20));
        Kid(At(Make("kid", tag: "kids"), -20, 10));
        ParkKid(At(Make("parkKid", tag: "parkKids"), -30, -30));
        Runner(At(Make("runner"), -50, -40));
        // The runner is untagged. The teacher gets only a body and teacherController, without the
        // children the other helpers add.
        Body(At(Make("teacher"), -25, 20)).AddComponent<teacherController>();

        // The places that the people look up.
        for (int i = 1; i <= 17; i++)
        {
            // Jork1 to Jork17 line up along z = 20 at x = 5, 10, ..., 85, all tagged Jork.
            At(Make("Jork" + i, tag: "Jork"), 5 * i, 20);
        }
        At(Make("vendingMachine", tag: "vendingMachine"), 30, 25);
        At(Make("comeToSpace", tag: "comeToSpace"), 50, 25);
        At(Make("spaceTarget1", tag: "spaceTarget"), 55, 30);
        At(Make("spaceTarget2", tag: "spaceTarget"), 60, 30);
        At(Make("con", tag: "con"), 10, -10);
        At(Make("home", tag: "home"), 0, -30);
        At(Make("resp", tag: "resp"), 5, -12);
        At(Make("seat1", tag: "sit"), 20, -20);
        At(Make("seat2", tag: "sit"), 22, -20);
        for (int i = 1; i <= 4; i++)
        {
            At(Make("doorPoint" + i, tag: "doorPoint"), -20, 5 * i);
            // Each school point has its own tag, schoolshit1 to schoolshit4, while the four door
            // points share doorPoint. Both columns run from z = 5 to z = 20.
            At(Make("schoolshit" + i, tag: "schoolshit" + i), -30, 5 * i);
        }
        // The tag goes on the object At returns, the sandbox group; its children sandIN and
        // sandIN2 stay untagged.
        At(Group("sandbox", "sandIN", "sandIN2"), -40, -20).tag = "sandbox";
        GameObject runPoint = At(Make("runPoint", tag: "runPoint"), -50, -20);
        for (int i = 1; i <= 4; i++)
        {
            // The running kid's track: apart from runPoint and from each other, each a runPoint2.
            At(Make("run" + i, runPoint, "runPoint2"), -50, -20 + 4 * i);
        }
        for (int i = 1; i <= 7; i++)
        {
            // lap1 to lap7 are further runPoint2 roots along x = -60 at z = -5 to -35, so eleven
            // objects carry that tag.
            At(Make("lap" + i, tag: "runPoint2"), -60, -5 * i);
        }
        At(Group("football", "wall (off)"), -40, -40).tag = "football";
        At(Make("racket", tag: "racket"), -30, -40);
        At(Make("ball", tag: "ball"), -42, -40);
        At(Make("park1", tag: "park1"), -35, -30);
        At(Make("park2", tag: "park2"), -55, -40);

        // The spawners and their prefabs.
        GameObject pedestrian = Pedestrian(GameObject.Prefab("pedestrian"), blue);
        pedestrian.tag = "pedestrians";
        Make("CharacterCreator").AddComponent<CharacterCreator>().characterPrefabs = new[] { pedestrian };
        // Both spawners share the one pedestrian prefab.
        Make("NoPlaCreator").AddComponent<NoPlaCreator>().characterPrefabs = new[] { pedestrian };
        GameObject shopper = Shopper(GameObject.Prefab("shopper"));
        shopper.tag = "buy";
        // BuyAtCS takes a single prefab, not an array.
        Make("BuyAtCS").AddComponent<BuyAtCS>().characterPrefabs = shopper;
        GameObject parkKid = ParkKid(GameObject.Prefab("parkKid"));
        parkKid.tag = "parkKids";
        // The runner prefab is added untagged, unlike the park kid prefab beside it.
        Make("parkerCreator").AddComponent<parkerCreator>().characterPrefabs = new[] { parkKid, Runner(GameObject.Prefab("runner")) };

        Make("player").AddComponent<playerController>();
        GameObject door = Make("door");
        door.AddComponent<Animator>();
        // The sensor's AutomaticDoor is a child of the door, which holds the Animator.
        Make("sensor", door).AddComponent<AutomaticDoor>();
        Make("LevelReset").AddComponent<LevelReset>();
        GameObject menu = Ui("menu");
        menu.AddComponent<SceneAndURLLoader>();
        Ui("pauseMenu", menu).AddComponent<PauseMenu>();
    }

    /* The orders of a panel, as its children 0 to count - 1. */
    static void Orders(GameObject panel, int count, GameObject explanation, GameObject display)
    {
        // Each panel gets an AudioSource on itself, next to its order children.
        panel.AddComponent<AudioSource>();
        Order<chargingPlaBag>(panel, explanation, display);
        Order<campaignRecycle>(panel, explanation, display);
        Order<holdingPlaEvent>(panel, explanation, display);
        // count only selects thresholds: 3 gives the first three orders, 4 or 5 gives five, and 6
        // or more gives all seven.
        if (count > 3)
        {
            Order<introducingAutomobile>(panel, explanation, display);
            Order<developingParkSupplies>(panel, explanation, display);
        }
        if (count > 5)
        {
            Order<modificatingTrashStandard>(panel, explanation, display);
            Order<guidingRbusiness>(panel, explanation, display);
        }
    }

    /* An order with its slider, whose onValueChanged calls the order's showValues. */
    static void Order<T>(GameObject panel, GameObject explanation, GameObject display) where T : MonoBehaviour, new()
    {
        // The order object is named after its script type, for example chargingPlaBag.
        GameObject order = Ui(typeof(T).Name, panel);
        T script = order.AddComponent<T>();
        // T must have fields named exp and conVal; otherwise GetField finds nothing and Serialize
        // throws.
        Serialize(script, "exp", explanation);
        Serialize(script, "conVal", display);
        // Binding showValues by name throws ArgumentException unless T has a matching
        // parameterless method. The listener drops the slider's new value and only calls
        // showValues.
        var showValues = (Action)Delegate.CreateDelegate(typeof(Action), script, "showValues");
        // The children are made in the order sli, timeText, moneyText, which gives them indices 0,
        // 1 and 2.
        Ui("sli", order).AddComponent<Slider>().onValueChanged.AddListener(value => showValues());
        Ui("timeText", order).AddComponent<TextMeshProUGUI>();
        Ui("moneyText", order).AddComponent<TextMeshProUGUI>();
    }

    /* Each person has an Animator, a NavMeshAgent, a Rigidbody and a Collider. */
    static GameObject Body(GameObject person)
    {
        person.AddComponent<Animator>();
        person.AddComponent<NavMeshAgent>();
        person.AddComponent<Rigidbody>();
        person.AddComponent<Collider>();
        return person;
    }

    /* The umbrellas are children 2 and 3. */
    static GameObject Pedestrian(GameObject person, Material blue)
    {
        var script = Body(person).AddComponent<pedestriansController>();
        // phone is made before the five extras so that it is child 0, which puts umb1 and umb2 at
        // the indices given above. Only phone gets a Renderer.
        GameObject phone = Make("phone", person);
        phone.AddComponent<Renderer>();
        Serialize(script, "phone", phone);
        Serialize(script, "blue", blue);
        foreach (string name in new[] { "plaBottle1", "umb1", "umb2", "plaBottle2", "plaBottle3" })
        {
            Make(name, person, active: false);
        }
        return person;
    }

    static GameObject Shopper(GameObject person)
    {
        var script = Body(person).AddComponent<BuyingController>();
        // plaBag and myBag become children 0 and 1, and both start inactive.
        Serialize(script, "plaBag", Make("plaBag", person, active: false));
        Serialize(script, "myBag", Make("myBag", person, active: false));
        return person;
    }

    /* The papercut is child 2. */
    static void Diner(GameObject person)
    {
        Body(person).AddComponent<eatingAtRestaurant>();
        // body and head come first so that papercut, made last and inactive, becomes child 2.
        Make("body", person);
        Make("head", person);
        Make("papercut", person, active: false);
    }

    static void Kid(GameObject person)
    {
        Body(person).AddComponent<schoolKidsController>();
    }

    /* The plastic and the eco racket are children 0 and 1. */
    static GameObject ParkKid(GameObject person)
    {
        var script = Body(person).AddComponent<parkBehaviour>();
        // geRa starts active and eRa inactive; phone follows as child 2.
        Make("geRa", person);
        Make("eRa", person, active: false);
        Serialize(script, "phone", Make("phone", person));
        return person;
    }

    static GameObject Runner(GameObject person)
    {
        var script = Body(person).AddComponent<parkRunning>();
        // Unlike the park kid's, both of the runner's rackets start active.
        Make("GeneRacket", person);
        Make("EcoRacket", person);
        Serialize(script, "phone", Make("phone", person));
        return person;
    }

    /// <summary>
    /// A new object under parent, or a root of the scene.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var go = new GameObject(name);
        // The object is placed before its tag and active state are set. With active false the
        // object is inactive itself; a child of an inactive parent is inactive in the hierarchy
        // whatever its own state.
        Place(go, parent);
        go.tag = tag;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// A UI object: its transform is a RectTransform.
    /// </summary>
    static GameObject Ui(string name, GameObject parent = null)
    {
        // Passing typeof(RectTransform) to the constructor gives the object that kind of
        // transform. Its tag and active state are left as the constructor makes them.
        var go = new GameObject(name, typeof(RectTransform));
        Place(go, parent);
        return go;
    }

    static void Place(GameObject go, GameObject parent)
    {
        // Without a parent, the object stays a root.
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
    }

    /// <summary>
    /// An object with children; a child named "NAME (off)" starts off.
    /// </summary>
    static GameObject Group(string name, params string[] children)
    {
        GameObject go = Make(name);
        foreach (string child in children)
        {
            // The " (off)" suffix decides the child's state and is stripped from its name: "view2
            // (off)" becomes an inactive child named view2.
            Make(child.Replace(" (off)", ""), go, active: !child.EndsWith(" (off)"));
        }
        return go;
    }

    static GameObject At(GameObject go, float x, float z)
    {
        // y is always 0 and the second number is z, so At(go, 21, -22) places go at (21, 0, -22).
        go.transform.position = new Vector3(x, 0, z);
        return go;
    }

    /// <summary>
    /// Sets a serialized field, public or not, as the editor does.
    /// </summary>
    static void Serialize(object script, string field, object value)
    {
        // With these flags GetField sees the public and non-public instance fields of the script's
        // own type, but not private fields declared in a base class. A missing field gives null,
        // so the call throws NullReferenceException; a value of the wrong type makes SetValue
        // throw ArgumentException.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
    }
}
