// The scene table: what each scene file would hold, built the way the engine would load it. The
// art that a scene would fill in (Texture and Font fields) is given blank placeholders.
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runner installs Build as Engine.sceneBuilder. For a scene name, it creates the objects and
/// scripts that scene holds.
/// </summary>
public static class Scenes
{
    public static void Build(string scene)
    {
        // Names must match, spelling included, the names the scripts load; any other name throws.
        switch (scene)
        {
            case "SplashScene":
                Add<SplashScript>("Splash");
                break;
            case "loading111":
                Add<AdmobControl1>("Loading");
                new GameObject("loading-screen");
                break;
            case "MainMenuScene":
                Add<MenuScript>("Menu");
                Add<AdmobControl>("Admob");
                break;
            case "ActionPhaseScene":
                Add<ActionPhaseScript>("ActionPhase");
                Add<AdmobControl>("Admob");
                break;
            case "LoadingScene":
                Add<SceneLoader>("Loader");
                Add<AdmobControl>("Admob");
                break;
            case "PlayScene":
                // Game.Awake looks up the other managers; MapManager's Start sets the lanes that
                // CarManager and ItemManager read in theirs; Game.Start creates Player.
                GameObject gameManager = new GameObject("GameManager");
                // All five managers share one object, which SoundController.Start relies on when
                // it finds Game with GetComponent.
                gameManager.AddComponent<MapManager>();
                gameManager.AddComponent<CarManager>();
                gameManager.AddComponent<ItemManager>();
                gameManager.AddComponent<SoundController>();
                gameManager.AddComponent<Game>();
                // MainCamera is the tag that Unity's Camera.main looks for.
                GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
                camera.AddComponent<Camera>();
                camera.transform.position = new Vector3(0, 0.1f, -0.7f);
                MenuRenderer menuRenderer = Add<MenuRenderer>("MenuRenderer");
                // These two get explicit sizes, which replace any placeholder Add put there.
                menuRenderer.velocityClockTexture = Placeholder("velocityClockTexture", 480, 120);
                menuRenderer.infoTexture = Placeholder("infoTexture", 960, 200);
                Add<AdmobControl>("Admob");
                break;
            case "AcchievementScene":
                Add<AcchievementScript>("Acchievement");
                break;
            case "MissionScene":
                Add<MissionScript>("Mission");
                break;
            default:
                throw new ArgumentException("No scene named " + scene);
        }
    }

    /// <summary>
    /// Fills each public instance field typed exactly Texture with a 64 by 16 placeholder, and each
    /// field typed Font with a Font; both are named after the field. A field typed as a subclass,
    /// an array or anything else keeps its default.
    /// </summary>
    static T Add<T>(string objectName) where T : MonoBehaviour, new()
    {
        T script = new GameObject(objectName).AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.FieldType == typeof(Texture))
                field.SetValue(script, Placeholder(field.Name, 64, 16));
            else if (field.FieldType == typeof(Font))
                field.SetValue(script, new Font { name = field.Name });
        }
        return script;
    }

    /// <summary>
    /// Makes a new texture on every call; it is not shared through the Resources.Load cache.
    /// </summary>
    static Texture Placeholder(string name, int width, int height)
    {
        return new Texture { name = name, width = width, height = height };
    }
}
