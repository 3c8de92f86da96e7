// Builds the game's scene in code, as Unity would load it from the scene file.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Aeroplane;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// Every GameObject made here is added to Engine.objects by its constructor, so all scripts below
/// take part in Engine.Frame from the first frame; the public fields are the handles Program and
/// the tests use to give input and read results.
/// </summary>
public class Scene
{
    public GameObject player, headlights, moreTimePanel, message;
    public GameObject[] controls, shopButtons = new GameObject[3];
    public GamePlay gamePlay;
    public Mcontroll control;
    public EasyJoystick joystick;
    public Slider throttle;
    public Button swap;
    public RectTransform speedometer;
    public Text timerText, fpsText, coinText;
    public timer timer;
    public Image ad;
    public Store store;
    public Slider[] levels = new Slider[3];
    public Text[] prices = new Text[3];
    public PathFollow traffic;
    public Renderer billboard, road;

    public Scene()
    {
        // The car scripts start enabled and the plane scripts disabled, so the scene opens in car
        // mode; the body's 1000, 1 and 1 are the values VehicleTests.AssertMode expects back in
        // car mode, against 10, 0.02 and 0.09 in plane mode.
        player = new GameObject("Player") { tag = "Player" };
        var body = player.AddComponent<Rigidbody>();
        body.mass = 1000;
        body.drag = 1;
        body.angularDrag = 1;
        player.AddComponent<Collider>();
        player.AddComponent<CarUserControl>();
        player.AddComponent<CarController>();
        player.AddComponent<CarAudio>();
        player.AddComponent<AeroplaneUserControl4Axis>().enabled = false;
        player.AddComponent<AeroplaneController>().enabled = false;
        headlights = new GameObject("Headlights");
        // Set writes the private serialized field by reflection; a field name that does not exist
        // makes GetField return null and the SetValue call throw.
        Set(player.AddComponent<CarGameplay>(), "fadeObjects", new[] { headlights });
        // Child order is read back by index: VehicleTests checks GetChild(0) as the car body and
        // GetChild(1) as the plane body.
        Child("CarBody", player.transform);
        Child("PlaneBody", player.transform).SetActive(false);

        var game = new GameObject("Game");
        moreTimePanel = new GameObject("MoreTimePanel");
        // The panel starts hidden; TimerTests expects it to stay so until the countdown runs out.
        moreTimePanel.SetActive(false);
        gamePlay = game.AddComponent<GamePlay>();
        gamePlay.PlayerVehicle = player;
        Set(gamePlay, "moreTimePanel", moreTimePanel);
        throttle = Make<Slider>("Throttle");
        throttle.gameObject.SetActive(false);
        swap = Make<Button>("Swap");
        speedometer = Make<RectTransform>("Speedometer");
        control = game.AddComponent<Mcontroll>();
        Set(control, "controlSwap", swap);
        Set(control, "speedoMeter", speedometer);
        // VehicleTests.AssertMode compares the active state of these four objects in exactly this
        // order.
        controls = new[] { new GameObject("Accelerator"), new GameObject("Reverse"), throttle.gameObject, new GameObject("Brake") };
        Set(control, "gameControl", controls);
        joystick = Make<EasyJoystick>("Move_Turn_Joystick");

        timerText = Make<Text>("Timer");
        timer = timerText.gameObject.AddComponent<timer>();
        // Start value for the level timer; the timer tests overwrite it before the first frame,
        // for example with 3 for the countdown test.
        timer._timer = 60;
        fpsText = Make<Text>("FPS");
        fpsText.gameObject.AddComponent<HUDFPS>();
        ad = Make<Image>("Ad");
        ad.gameObject.AddComponent<RandomAd>().AdList = new[] { new Sprite { name = "ad 1" }, new Sprite { name = "ad 2" }, new Sprite { name = "ad 3" } };

        store = Make<Store>("Store");
        coinText = Make<Text>("Coins");
        message = new GameObject("InsufficentMessage");
        message.SetActive(false);
        // Three shop parts, each with a level slider kept within 1..5 by Slider.value, a price
        // text and a button named shope_1 to shope_3; StoreTests reads saved levels back under
        // keys holding the car number and this name, such as 1_shope_1_1.
        for (int i = 0; i < 3; i++)
        {
            levels[i] = Make<Slider>("Level " + (i + 1));
            levels[i].minValue = 1;
            levels[i].maxValue = 5;
            prices[i] = Make<Text>("Price " + (i + 1));
            shopButtons[i] = Make<Button>("shope_" + (i + 1)).gameObject;
        }
        Set(store, "InsufficentMessage", message);
        Set(store, "currentItemLevel", levels);
        // The store gets the Button components, while shopButtons keeps their GameObjects for
        // Program and the tests to pass as the clicked object.
        Set(store, "shopButton", System.Array.ConvertAll(shopButtons, b => b.GetComponent<Button>()));
        Set(store, "TotalCoin", coinText);
        Set(store, "updatePrice", prices);

        var path = new GameObject("Path").transform;
        // A 10 by 10 square in the xz plane; the traffic car starts at the origin, so at speed 5
        // it reaches waypoint 0 at z = 10 after 2 s.
        var corners = new[] { new Vector3(0, 0, 10), new Vector3(10, 0, 10), new Vector3(10, 0, 0), new Vector3(0, 0, 0) };
        for (int i = 0; i < corners.Length; i++)
        {
            var point = Child("Waypoint " + i, path);
            point.transform.position = corners[i];
            if (i != 1) point.AddComponent<Renderer>();
        }
        traffic = Make<PathFollow>("TrafficCar");
        traffic.path = path;
        traffic.speed = 5;
        traffic.rotateOrNot = PathFollow.rotateTOObject.yes;

        billboard = Make<Renderer>("Billboard");
        var frames = billboard.gameObject.AddComponent<ChangeTexture>();
        frames.textures = new[] { new Texture { name = "frame 0" }, new Texture { name = "frame 1" }, new Texture { name = "frame 2" } };
        // With 0.4 s between changes and three textures, the billboard shows frame 1 at 0.5 s and
        // is back at frame 0 by 1.3 s, after changes at 0.4, 0.8 and 1.2 s.
        frames.changeInterval = 0.4f;
        road = Make<Renderer>("Road");
        road.gameObject.AddComponent<textureOffset>();
    }

    /// <summary>
    /// Creates an object with one component; for RectTransform, AddComponent makes it the object's
    /// transform, so speedometer.rotation is the object's own rotation.
    /// </summary>
    static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// SetParent appends to the parent's child list, so children keep the order they are created
    /// in.
    /// </summary>
    static GameObject Child(string name, Transform parent)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent);
        return child;
    }

    /// <summary>Sets a serialized field, as the scene file does.</summary>
    static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}
