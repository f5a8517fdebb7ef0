/*
 * Builds every scene of the build list in code, as its scene file would. Register adds each
 * builder to Engine under its scene name; Engine.Load runs a builder and only afterwards enables
 * that scene's active roots. Each builder makes one root object per script, then Fill walks the
 * script's serialized fields and gives each a placeholder object, a named asset or an array of
 * them. The builder then moves placeholders under each other, turns on the first items and adds
 * the components the scripts look for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using JalbeTix.UIControllerExamples.CSS;
using JalbeTix.UIControllerExamples.Popup;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build list. Each scene is built as its scene file would build it: the scripts, and under
/// each script a blank placeholder named after every serialized field that the script reads.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Open calls Register every time, so this flag stops the build list from gaining duplicate
    /// entries with extra indices.
    /// </summary>
    static bool registered;

    public static void Register()
    {
        if (registered)
        {
            return;
        }
        registered = true;
        // The order sets the build indices: Boot 0, Menu 1, SplashScene 2, GamePlay 3,
        // GameOverScene 4, UIControllerExample8 5, which is what LoadLevel(int) and loadedLevel
        // use.
        Engine.AddScene("Boot", Boot);
        Engine.AddScene("Menu", Menu);
        // SplashScene and GameOverScene are built the same way, with only a Settime script.
        Engine.AddScene("SplashScene", () => Script<Settime>("Settime"));
        Engine.AddScene("GamePlay", GamePlay);
        Engine.AddScene("GameOverScene", () => Script<Settime>("Settime"));
        Engine.AddScene("UIControllerExample8", Popup);
    }

    static void Boot()
    {
        Script<SceneLoad>("SceneLoad");
        Script<SampleUi>("SampleUi");
        // AdsManager passes gameId to Advertisement.Initialize in its Awake.
        Script<AdsManager>("AdsManager").gameId = "1000001";
        string[] ids = { "product_0", "product_1", "product_2", "product_3", "product_4", "unlock_modes", "coins_5000", "coins_10000", "coins_15000" };
        // Nine products, each carrying only its id.
        Script<InAppPurchaseManager>("InAppPurchaseManager").currentInApps = ids.Select(id => new InAppProduct { inAppID = id }).ToArray();
        // Ten costs read by index through returnCostOfProduct, so product 4 costs 2000.
        Script<StoreScriptHandler>("StoreScriptHandler").productCost = new int[] { 0, 0, 0, 1000, 2000, 1500, 3000, 500, 750, 1000 };
        Script<GoogleSign_Handler>("GoogleSign_Handler");
    }

    static void Menu()
    {
        MenuManager menu = Script<MenuManager>("MenuManager");
        // Fields not in the table get empty arrays; "achieve_image" is both sized and named
        // active, so its 15 placeholders start active.
        Fill(menu, new Dictionary<string, int> { { "levelimage", 6 }, { "achieve_image", 15 }, { "unlocklevel", 5 }, { "arrObjs", 5 }, { "Price", 4 }, { "levelSelectArr", 5 },
            { "levelArray", 4 }, { "levelArray2", 4 }, { "levelArray3", 4 }, { "levelArray4", 4 }, { "levelArray5", 4 } }, "MenuButtons", "achieve_image");
        // Pages and button lists are paired by mode: mode 0 uses levelArray, LevelButtons and
        // levelSelectArr[0].
        GameObject[][] pages = { menu.levelArray, menu.levelArray2, menu.levelArray3, menu.levelArray4, menu.levelArray5 };
        List<Button>[] levelButtons = { menu.LevelButtons, menu.LevelButtonsStream, menu.LevelButtonsBoat, menu.LevelButtonsSnow, menu.LevelButtonsForest };
        for (int mode = 0; mode < pages.Length; mode++)
        {
            // Of each mode's four pages, only the first starts active.
            pages[mode][0].SetActive(true);
            foreach (GameObject page in pages[mode])
            {
                // Puts all pages of a mode under that mode's level-select object.
                page.transform.parent = menu.levelSelectArr[mode].transform;
            }
            for (int level = 0; level < levelButtons[mode].Count; level++)
            {
                // level / 5 puts five buttons on each page: levels 0 to 4 on page 0 and 15 to 19
                // on page 3, which covers the 20 buttons Fill gives each List<Button> with the 4
                // pages sized above.
                levelButtons[mode][level].transform.parent = pages[mode][level / 5].transform;
            }
        }
        foreach (GameObject achievement in menu.achieve_image)
        {
            // Achievement images get buttons that cannot be pressed.
            achievement.AddComponent<Button>().interactable = false;
        }
        foreach (GameObject overlay in menu.unlocklevel)
        {
            overlay.AddComponent<Button>();
        }
        // The settings object gets active "On" and "Off" children, each with an Image.
        Placeholder("On", menu.Setting.transform, true).AddComponent<Image>();
        Placeholder("Off", menu.Setting.transform, true).AddComponent<Image>();
        // loadingBar is an Image placeholder moved under Loading, with its fill starting empty.
        menu.loadingBar.transform.parent = menu.Loading.transform;
        menu.loadingBar.fillAmount = 0;

        StoreManagerHandler shop = Script<StoreManagerHandler>("StoreManagerHandler");
        // Four rods and four rod textures; the shop item fields named here start active.
        Fill(shop, new Dictionary<string, int> { { "RodArray", 4 }, { "Rodtex", 4 } }, "Rod1", "Damage2x", "Damage4x", "Health2x", "Health4x", "Arrows10", "Arrows15", "Arrows20");
        // Only the first rod and its texture start shown.
        shop.RodArray[0].SetActive(true);
        shop.Rodtex[0].SetActive(true);
        foreach (GameObject skins in shop.Rodtex)
        {
            for (int i = 0; i < 2; i++)
            {
                // Each texture set gets active "Skin 0" and "Skin 1" children, each with an active
                // "Lock" child.
                Placeholder("Lock", Placeholder("Skin " + i, skins.transform, true).transform, true);
            }
        }
        // Each shop item gets a Button and active Icon, Label and Price children.
        foreach (GameObject item in new[] { shop.Damage2x, shop.Damage4x, shop.Health2x, shop.Health4x, shop.Arrows10, shop.Arrows15, shop.Arrows20 })
        {
            item.AddComponent<Button>();
            Placeholder("Icon", item.transform, true);
            Placeholder("Label", item.transform, true);
            Placeholder("Price", item.transform, true);
        }
    }

    static void GamePlay()
    {
        GameManager game = Script<GameManager>("GameManager");
        // Arrays sized per table; Gameplay, RewardedBtn and the SpawnPoint entries start active.
        Fill(game, new Dictionary<string, int> { { "Levels", 6 }, { "SpawnPoint", 6 }, { "FishesMode", 6 }, { "BoatFishesLevel", 6 }, { "ColorFishes", 5 }, { "Player", 5 },
            { "GamePlayControls", 5 }, { "WalkPlayer", 5 }, { "Skybox", 3 }, { "mainTexture", 4 }, { "purchasestex", 8 }, { "_objectives", 8 } }, "Gameplay", "RewardedBtn", "SpawnPoint");
        for (int i = 0; i < game.SpawnPoint.Length; i++)
        {
            // Spreads the six spawn points along x at 0, 10, 20, 30, 40 and 50.
            game.SpawnPoint[i].transform.position = new Vector3(10 * i, 0, 0);
        }
        // RewardedBtn gets an Animation, then it and the Loading bar move under RewardedPopup,
        // with the bar starting empty.
        game.RewardedBtn.AddComponent<Animation>();
        game.RewardedBtn.transform.parent = game.RewardedPopup.transform;
        game.Loading.transform.parent = game.RewardedPopup.transform;
        game.Loading.fillAmount = 0;
    }

    static void Popup()
    {
        UIControllerExample8 popup = Script<UIControllerExample8>("UIControllerExample8");
        // Two active children, each with a Square component.
        Placeholder("Square 1", popup.transform, true).AddComponent<Square>();
        Placeholder("Square 2", popup.transform, true).AddComponent<Square>();
    }

    static T Script<T>(string name) where T : Component, new()
    {
        // Each script gets its own new root object named after it.
        return new GameObject(name).AddComponent<T>();
    }

    static GameObject Placeholder(string name, Transform parent, bool active)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Fills the script's serialized fields with placeholders: arrays get the given sizes (none
    /// when not listed), and objects start inactive unless their field is named as active.
    /// </summary>
    static void Fill(MonoBehaviour script, Dictionary<string, int> sizes, params string[] active)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            // Only public fields and those marked SerializeField are filled; since only Instance
            // is requested, static fields such as singletons stay as they are.
            if (!field.IsPublic && !field.IsDefined(typeof(SerializeField)))
            {
                continue;
            }
            bool on = active.Contains(field.Name);
            Type type = field.FieldType;
            object value;
            if (type.IsArray)
            {
                // A field missing from the table gets an empty array, not null.
                Array items = Array.CreateInstance(type.GetElementType(), sizes.TryGetValue(field.Name, out int size) ? size : 0);
                for (int i = 0; i < items.Length; i++)
                {
                    // Elements are named after the field and index, for example "levelimage[3]".
                    items.SetValue(Make(type.GetElementType(), field.Name + "[" + i + "]", script.transform, on), i);
                }
                value = items;
            }
            else if (type == typeof(List<Button>))
            {
                // Every List<Button> field gets 20 active buttons, whatever the table or active
                // list say.
                value = Enumerable.Range(0, 20).Select(i => (Button)Make(typeof(Button), field.Name + "[" + i + "]", script.transform, true)).ToList();
            }
            else
            {
                value = Make(type, field.Name, script.transform, on);
            }
            // For a type Make does not handle, the field keeps the value it already had.
            if (value != null)
            {
                field.SetValue(script, value);
            }
        }
    }

    static object Make(Type type, string name, Transform parent, bool active)
    {
        // A string field gets the field's own name as its value.
        if (type == typeof(string))
        {
            return name;
        }
        if (type == typeof(GameObject))
        {
            return Placeholder(name, parent, active);
        }
        // These get a placeholder that is always active, whatever `active` says; the generic
        // AddComponent is called through reflection because the type is known only at run time.
        if (type == typeof(Text) || type == typeof(Image) || type == typeof(Button))
        {
            return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(Placeholder(name, parent, true), null);
        }
        // Assets are created on their own, outside the hierarchy, and named after the field.
        if (type == typeof(Sprite) || type == typeof(Material) || type == typeof(Texture))
        {
            UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        return null;
    }
}
