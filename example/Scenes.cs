// Builds the game's scenes as their scene files would: the objects that each script looks up by
// name or holds in a public field, with the components the script uses on them, and the script's
// public fields filled as Unity's inspector would, with blank placeholder assets.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    // Arrays that the inspector fills with another length than the script's own.
    private static readonly Dictionary<string, int> Lengths = new Dictionary<string, int>
    {
        ["spriteImage"] = 10,
    };

    public static void Register()
    {
        Player.Scenes["title"] = Title;
        Player.Scenes["main"] = () => Quiz(typeof(scriptMain));
        Player.Scenes["main_bu"] = () =>
        {
            Make("bg_mountain");
            Quiz(typeof(scriptMain_bu));
        };
    }

    private static void Title()
    {
        Make("title_title", typeof(SpriteRenderer));
        Make("kanban_text_j", typeof(SpriteRenderer));
        Tappable(Make("but_play"), 0f, -2f, 3f, 1.5f);
        Make("but_play_ani", typeof(Animator));
        Make("Root", typeof(Animator));
        Counters("cnum_", "wnum_", "tnum_");
        Script(typeof(scriptTitle));
    }

    private static void Quiz(Type script)
    {
        foreach (string name in new[] { "h_player", "h_enemy", "h_nigi1", "h_nigi2" })
        {
            Make(name, typeof(ParticleSystem), typeof(Renderer));
        }
        for (int i = 1; i <= 5; i++)
        {
            Make("BGM_" + i, typeof(AudioSource)).GetComponent<AudioSource>().clip = new AudioClip { name = "BGM_" + i };
            Make("bgS" + i);
        }
        foreach (string name in new[] { "k_correct_j", "k_wrong_j", "bg_mountain_0", "bg_mountain_b", "bg_1_cloud1", "bg_1_cloudb" })
        {
            Make(name, typeof(SpriteRenderer));
        }
        foreach (string name in new[] { "title_bg", "Q_text_animation", "kanban_root", "Camera_animate", "alpha" })
        {
            Make(name, typeof(Animator));
        }
        Make("text_Question", typeof(SpriteRenderer), typeof(Animator));
        Make("enemy_1_still", typeof(SpriteRenderer), typeof(Animator));
        GameObject choices = Make("A_root");
        choices.transform.localPosition = new Vector3(0f, -2.5f, 0f);
        for (int i = 1; i <= 3; i++)
        {
            GameObject choice = Make("A" + i + "_col", typeof(Animator));
            choice.transform.parent = choices.transform;
            // Between -1 and 0, so that nextQ's hide and normal both fire while no animation moves it.
            Tappable(choice, 4f * (i - 2), -0.5f, 2f, 2f);
            Make("A_" + i, typeof(SpriteRenderer)).transform.parent = choice.transform;
        }
        Tappable(Make("text_hit"), 0f, 2.5f, 3f, 2f);
        Counters("c_", "w_");
        Script(script);
    }

    private static GameObject Make(string name, params Type[] parts)
    {
        GameObject gameObject = new GameObject(name);
        foreach (Type part in parts)
        {
            gameObject.AddComponent(part);
        }
        return gameObject;
    }

    private static void Tappable(GameObject gameObject, float x, float y, float width, float height)
    {
        gameObject.AddComponent<BoxCollider>().size = new Vector3(width, height, 1f);
        gameObject.transform.localPosition = new Vector3(x, y, 0f);
    }

    private static void Counters(params string[] prefixes)
    {
        foreach (string prefix in prefixes)
        {
            foreach (string place in new[] { "100", "10", "1" })
            {
                Make(prefix + place, typeof(SpriteRenderer));
            }
        }
    }

    // The camera, and the script on an object of its own name, with its fields filled.
    private static void Script(Type type)
    {
        Make("Main Camera", typeof(Camera)).transform.localPosition = new Vector3(0f, 0f, -10f);
        Component script = new GameObject(type.Name).AddComponent(type);
        foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.FieldType == typeof(GameObject))
            {
                bool drawn = field.Name == "aniBGground" || field.Name == "aniBGsky";
                field.SetValue(script, drawn ? Make(field.Name, typeof(Renderer)) : Make(field.Name));
            }
            else if (typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType))
            {
                field.SetValue(script, Asset(field.FieldType, field.Name));
            }
            else if (field.FieldType.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType.GetElementType()))
            {
                Array assets = Array.CreateInstance(field.FieldType.GetElementType(), Lengths.GetValueOrDefault(field.Name, ((Array)field.GetValue(script)).Length));
                for (int i = 0; i < assets.Length; i++)
                {
                    assets.SetValue(Asset(field.FieldType.GetElementType(), AssetName(field.Name, i)), i);
                }
                field.SetValue(script, assets);
            }
        }
    }

    private static string AssetName(string field, int i)
    {
        switch (field)
        {
            case "alphabet":
                return ((char)('A' + i)).ToString();
            case "abcVoice":
                return "voice_" + (char)('A' + i);
            case "spriteImage":
                return "digit_" + i;
            default:
                return field + "[" + i + "]";
        }
    }

    // A blank placeholder: a Sprite, AudioClip or Material that has a name and nothing else.
    private static UnityEngine.Object Asset(Type type, string name)
    {
        UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
        asset.name = name;
        return asset;
    }
}
