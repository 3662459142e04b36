// Unity's part: the scene's objects as the scene file would build them, with the values set on them.
using System.Collections.Generic;
using System.Reflection;
using TJ.DevKit;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's objects in code and fills their inspector fields by hand, and both public
/// loads begin with LoadSdk.
/// </summary>
public static class Scene
{
    // The SDK object with the stand-in services, on the platform this game runs on.
    static void LoadSdk()
    {
        PlayerLoop.Reset();
        Application.platform = RuntimePlatform.Android;
        // Reads the product name from the assembly that defines TitleScene; without an
        // AssemblyProductAttribute there, GetCustomAttribute returns null and this line throws.
        Application.productName = typeof(TitleScene).Assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;
        TJDK.GO.AddComponent<Ads>().id = "AdsA";
        TJDK.GO.AddComponent<Ads>().id = "AdsB";
        // These are added before anything asks KBI for an instance, so GetComponent finds these
        // subclasses and no bare base Api gets added in their place.
        TJDK.GO.AddComponent<Billing>();
        TJDK.GO.AddComponent<Analytics>();
        TJDK.GO.AddComponent<OnlineParams>();
    }

    public static void LoadSdkTest()
    {
        LoadSdk();
        new GameObject("test").AddComponent<test>();
    }

    public static void LoadGame()
    {
        LoadSdk();
        // Built inactive and then woken, as a scene load wakes its objects once they are all in place.
        var scene = new GameObject("Scene");
        scene.SetActive(false);

        var gameCtrl = Child("GameCtrl", scene).AddComponent<GameCtrl>();
        // There are five colours here and five ring sprites below, which matches the five entries
        // that Items builds for skinItems and circleItems.
        gameCtrl.ArrayCircleColor = new[] { new Color(1, 1, 1), new Color(1, 0.3f, 0.3f), new Color(0.3f, 1, 0.3f), new Color(0.3f, 0.3f, 1), new Color(1, 0.8f, 0) };
        gameCtrl.cirSprites = new List<Sprite>();
        for (int i = 0; i < 5; i++) gameCtrl.cirSprites.Add(new Sprite { name = "ring" + i });

        var title = Child("Title", scene).AddComponent<TitleScene>();
        Fill(title);
        // Gives unlockCoin a row object of its own between it and Title, in place of the direct
        // parent that Fill set.
        title.unlockCoin.transform.parent = Child("unlockCoinRow", title.gameObject).transform;
        // For example, the coin skin costs 100, the level skin needs level 2, and the login and
        // first skins each need 1.
        title.skinItems = Items(100, 2, 1, 1);
        title.circleItems = Items(50, 3, 2, 2);
        foreach (var closed in new[] { title.help, title.reedom, title.skin, title.shootFBX, title.hasPay, title.levelLimit }) closed.SetActive(false);

        var game = Child("Game", scene).AddComponent<GameScene>();
        var sceneManager = Child("SceneManager", scene).AddComponent<SceneManager>();
        // The list order has to follow SceneName (Title 0, Game 1, Shop 2), because SceneManager
        // indexes this list by the enum's value.
        sceneManager.scenes = new List<SceneCtrl> { title, game, Child("Shop", scene).AddComponent<SceneCtrl>() };
        // All three roots stay off when the Scene object wakes, and something else has to open one
        // of them.
        foreach (var root in sceneManager.scenes) root.gameObject.SetActive(false);

        var ctrl = Child("SJGameCtrl", scene).AddComponent<SJGameCtrl>();
        ctrl.nameCreater = ctrl.gameObject.AddComponent<NameCreater>();
        ctrl.players = new List<SJPlayer>();
        ctrl.Colors = new List<Color>();
        ctrl.transforms = new List<Transform>();
        // There are ten players. Index 0 is the person's player (isOpponent false), and 1 to 9 are
        // opponents.
        for (int i = 0; i < 10; i++)
        {
            var player = Child("Player" + i, game.gameObject).AddComponent<SJPlayer>();
            player.gameObject.layer = 11;
            // The Collider lets the touch command's GetComponent<Collider>() find something to
            // pass to OnTriggerEnter.
            player.gameObject.AddComponent<Collider>();
            player.PlayerRig = player.gameObject.AddComponent<Rigidbody>();
            player.isOpponent = i > 0;
            player.RoleTran = Child("Role" + i, player.gameObject).transform;
            player.nameText = Child("Name" + i, player.gameObject).AddComponent<Text>();
            player.material = new Material { name = "Player" + i };
            player.needAttack = Child("NeedAttack" + i, player.gameObject).AddComponent<NeedAttack>();
            player.needAttack.player = player;
            player.checkAttack = Child("CheckAttack" + i, player.gameObject).AddComponent<CheckAttack>();
            player.checkAttack.player = player;
            ctrl.players.Add(player);
            // The colour runs from green to red as i grows: i=0 gives (0, 1, 0.5) and i=9 gives
            // (1, 0, 0.5).
            ctrl.Colors.Add(new Color(i / 9f, 1 - i / 9f, 0.5f));
            var spawn = Child("Spawn" + i, scene).transform;
            // Spawn points form a grid of five columns spaced 4 apart; for example, i=7 gives
            // (7%5*4, 0, 7/5*4) = (8, 0, 4).
            spawn.position = new Vector3(i % 5 * 4, 0, i / 5 * 4);
            ctrl.transforms.Add(spawn);
        }

        var camera = Child("Camera", scene).AddComponent<SJCameraCtrl>();
        camera.transform.position = new Vector3(0, 10, -8);
        // The camera follows player 0, the person's player.
        camera.FollowTarget = ctrl.players[0].transform;

        scene.SetActive(true);
    }

    static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    // Skins or rings: the first free, then one for each way to unlock them.
    static TitleScene.Item[] Items(int coin, int level, int login, int first)
    {
        return new[]
        {
            new TitleScene.Item(),
            new TitleScene.Item { unLockType = TitleScene.UnLockType.Coin, value = coin },
            new TitleScene.Item { unLockType = TitleScene.UnLockType.Level, value = level },
            new TitleScene.Item { unLockType = TitleScene.UnLockType.Login, value = login },
            new TitleScene.Item { unLockType = TitleScene.UnLockType.First, value = first },
        };
    }

    // Each object a behaviour's fields name, with the right component on it, as a child named after the field.
    static void Fill(MonoBehaviour behaviour)
    {
        // These flags return public fields, inherited ones included, and the private fields the
        // type itself declares, but not private fields of base classes.
        foreach (var field in behaviour.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (field.FieldType == typeof(Material))
            {
                // A Material is not a component, so it is created directly, with no child object.
                field.SetValue(behaviour, new Material { name = field.Name });
            }
            else if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(behaviour, Child(field.Name, behaviour.gameObject));
            }
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
            {
                var child = Child(field.Name, behaviour.gameObject);
                // Every GameObject already has a Transform, so a Transform field reuses the
                // child's own; any other component type is added to the child.
                var component = field.FieldType == typeof(Transform) ? child.transform : child.AddComponent(field.FieldType);
                field.SetValue(behaviour, component);
                // The loop recurses into nested behaviours so their fields get filled as well;
                // fields of other types, such as arrays and lists, keep whatever they had, which
                // is why the callers set them by hand.
                if (component is MonoBehaviour) Fill((MonoBehaviour)component);
            }
        }
    }
}
