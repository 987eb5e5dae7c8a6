// The scenes "home" and "ingame", built in code as their scene files would hold them: the objects,
// the serialized fields set by their names, and the UI bindings.
using System.Linq;
using System.Reflection;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Host.Scenes["home"] = Home;
        Host.Scenes["ingame"] = Ingame;
    }

    static void Home()
    {
        var orchestra = Add<HomeFrontOrchestra>("HomeFrontOrchestra");
        var icons = new[] { "drug", "bottle", "bills", "body" }.Select(n => new Material(n)).ToArray();
        for (int i = 1; i <= 3; i++)
        {
            var card = Add<Button>("Card" + i).gameObject.AddComponent<CardComponent>()
                .Set("icon2", Add<Image>($"Card{i}Icon")).Set("distText", Add<Text>($"Card{i}Dist")).Set("timeText", Add<Text>($"Card{i}Time"))
                .Set("_drug", icons[0]).Set("_bottle", icons[1]).Set("_bills", icons[2]).Set("_body", icons[3]);
            orchestra.Set("_card" + i, card);
        }
        orchestra.Set("homeCarComponent", Add<HomeCarComponent>("HomeCar"));
    }

    static void Ingame()
    {
        var manager = Add<DriveGameManager>("GameManager");
        manager.speedReactiveProp = new FloatReactiveProperty();
        var car = Add<BoxCollider>("Car");
        car.size = new Vector3(1f, 1f, 2f);
        var frontView = Add<RawImage>("FrontView");
        frontView.material = new Material("front");
        var handle = Add<Slider>("Handle").gameObject.AddComponent<SliderController>();
        On(handle, EventTriggerType.PointerUp, handle.ResetHandle);
        var carController = car.gameObject.AddComponent<CarController>().Set("_frontView", frontView).Set("_sliderController", handle);
        var speed = Add<SpeedController>("Speed").Set("speedIndicator", Images("Speed"))
            .Set("_speedOn", new Material("speedOn")).Set("_speedOff", new Material("speedOff")).Set("_gauge", Add<Slider>("Gauge"));
        var ui = Add<UIManager>("UI").Set("DistIndicator", Images("Dist")).Set("EnduIndicator", Images("Endu"))
            .Set("ImageStorage", new[] { new Sprite { name = "bar" } })
            .Set("_timeComponent", Add<TimeComponent>("Time").Set("messageText", Add<Text>("TimeMessage")).Set("timeText", Add<Text>("TimeText")));
        Add<GameScenePresenter>("GameScenePresenter").Set("_driveGameManager", manager).Set("_uiManager", ui);
        var modal = Add<Animator>("Modal").gameObject.AddComponent<ModalComponent>();
        Add<Button>("Home").onClick.AddListener(modal.SceneChange);
        manager.Set("PlayerCar", carController).Set("_speedCtl", speed).Set("_modal", modal);

        var road = Add<RoadController>("Road1").Set("gameManager", manager);
        Add<RoadController>("Road2", 0f, 40f).Set("gameManager", manager);
        Add<RoadManager>("RoadManager").Set("RoadPrefab", road.gameObject).instantiateRoad();

        var obstacles = new[] { false, true }.Select((isRight, i) =>
        {
            var obstacle = Add<ObstacleController>("Obstacle" + (i + 1)).Set("gameManager", manager).gameObject;
            obstacle.SetActive(false);
            var box = obstacle.AddComponent<BoxCollider>();
            box.size = new Vector3(1f, 1f, 2f);
            box.isTrigger = true;
            obstacle.AddComponent<ColliderEffectController>().Set("carController", carController).Set("isRight", isRight);
            return obstacle;
        }).ToArray();
        Add<CarSpawner>("CarSpawner").Set("gameManager", manager).Set("ObstaclePrefab_01", obstacles[0]).Set("ObstaclePrefab_02", obstacles[1]);
        foreach (var (name, x) in new[] { ("RailL", -5f), ("RailR", 5f) })
        {
            var rail = Add<BoxCollider>(name, x);
            rail.size = new Vector3(1f, 2f, 200f);
            rail.isTrigger = true;
            rail.gameObject.AddComponent<ColliderEffectController>().Set("carController", carController).Set("isRight", x > 0);
        }
        Add<FollowObject>("Camera").Set("PlayerObject", car.gameObject);

        Add<PadControllComponent>("Pad").Set("_cursor", Add<RectTransform>("Cursor"));
        var gas = Add<Image>("Gas").gameObject.AddComponent<GasButtonController>()
            .Set("mat_button_def", new Material("gasDef")).Set("mat_button_tap", new Material("gasTap"));
        On(gas, EventTriggerType.PointerDown, () => gas.ChangeButtonMaterial(1));
        On(gas, EventTriggerType.PointerUp, () => gas.ChangeButtonMaterial(0));
    }

    static T Add<T>(string name, float x = 0f, float z = 0f) where T : Component, new()
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, 0f, z);
        return go.AddComponent<T>();
    }

    static Image[] Images(string name) => Enumerable.Range(1, 7).Select(i => Add<Image>(name + i)).ToArray();

    static T Set<T>(this T component, string field, object value)
    {
        typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
        return component;
    }

    static void On(Component component, EventTriggerType id, System.Action call)
    {
        var trigger = component.GetComponent<EventTrigger>() ?? component.gameObject.AddComponent<EventTrigger>();
        var entry = new EventTrigger.Entry { eventID = id };
        entry.callback.AddListener(_ => call());
        trigger.triggers.Add(entry);
    }
}
