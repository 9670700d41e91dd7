using System;
using System.Globalization;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: a console in the host's place. It loads the menu, then takes one command a line
/// (show, ui, mouse, click, press, hold, wait, quit) and runs frames of 1/60 s of game time.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Begin();
        Run(Console.In);
    }

    // A new game: a fresh engine with both scenes registered, and the menu loaded.
    public static void Begin()
    {
        EngineHost.Reset();
        PauseMenu.GameIsPaused = false;
        Scenes.Register();
        EngineHost.LoadScene(Scenes.Menu);
        Frames(1);
    }

    public static void Run(TextReader input)
    {
        string line;
        while ((line = input.ReadLine()) != null && Command(line))
        {
        }
    }

    // Carries out one command; false once the game has ended.
    public static bool Command(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        switch (words[0])
        {
            case "show":
                Show();
                break;
            case "ui":
                UseControl(words[1], words.Length > 2 ? words[2] : null);
                break;
            case "mouse":
                Camera camera = Camera.main;
                if (camera != null)
                {
                    EngineHost.mousePosition = camera.WorldToScreenPoint(new Vector3(Number(words[1]), Number(words[2]), 0));
                }
                break;
            case "click":
                int held = words.Length > 1 ? Frames(words[1]) : 1;
                EngineHost.mouseDown = true;
                Frames(held);
                EngineHost.mouseUp = true;
                Frames(1);
                break;
            case "press":
                KeyCode key = Input.KeyFromName(words[1]);
                EngineHost.keysDown.Add(key);
                EngineHost.keysHeld.Add(key);
                Frames(1);
                break;
            case "hold":
                foreach (char letter in words[1])
                {
                    EngineHost.keysDown.Add(Input.KeyFromName(letter.ToString()));
                }
                EngineHost.keysHeld.UnionWith(EngineHost.keysDown);
                Frames(Frames(words[2]));
                break;
            case "wait":
                Frames(Frames(words[1]));
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("commands: show, ui NAME [VALUE], mouse X Y, click [SECONDS], press KEY, hold KEYS SECONDS, wait SECONDS, quit");
                break;
        }
        return !EngineHost.quitRequested;
    }

    // Runs frames; input pressed for the first one is down only then and released after the last.
    static void Frames(int count)
    {
        for (int i = 0; i < count && !EngineHost.quitRequested; i++)
        {
            EngineHost.Frame();
            EngineHost.keysDown.Clear();
            EngineHost.mouseDown = false;
            EngineHost.mouseUp = false;
        }
        EngineHost.keysHeld.Clear();
    }

    static int Frames(string seconds)
    {
        return Math.Max(1, (int)Math.Round(Number(seconds) * 60));
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    // Uses a control as a pointer would: hovers it, clicks or sets it, runs its listeners, then one frame.
    static void UseControl(string name, string value)
    {
        Selectable control = null;
        foreach (GameObject gameObject in EngineHost.ActiveObjects())
        {
            if (gameObject.name == name && control == null)
            {
                control = gameObject.GetComponent<Selectable>();
            }
        }
        if (control == null)
        {
            Console.WriteLine("no control named " + name);
            return;
        }
        control.onPointerEnter?.Invoke();
        if (control is Button button)
        {
            button.onClick?.Invoke();
        }
        else if (control is Toggle toggle)
        {
            toggle.isOn = value == null ? !toggle.isOn : value == "on";
            toggle.onValueChanged?.Invoke(toggle.isOn);
        }
        else if (control is Slider slider)
        {
            slider.value = Number(value);
            slider.onValueChanged?.Invoke(slider.value);
        }
        else if (control is TMP_Dropdown dropdown)
        {
            dropdown.value = int.Parse(value);
            dropdown.RefreshShownValue();
            dropdown.onValueChanged?.Invoke(dropdown.value);
        }
        control.onPointerClick?.Invoke();
        Frames(1);
    }

    // The screen: the scene and clock, then every active control, picture and sprite.
    static void Show()
    {
        Console.WriteLine(EngineHost.sceneName + " at " + EngineHost.time.ToString("0.00", CultureInfo.InvariantCulture) + " s, cursor " + (Cursor.visible ? "shown" : "hidden"));
        foreach (GameObject gameObject in EngineHost.ActiveObjects())
        {
            Text text = gameObject.GetComponent<Text>();
            if (text != null)
            {
                Console.WriteLine("text " + gameObject.name + ": " + text.text);
            }
            Slider slider = gameObject.GetComponent<Slider>();
            if (slider != null)
            {
                Console.WriteLine("slider " + gameObject.name + ": " + slider.value.ToString(CultureInfo.InvariantCulture) + " of " + slider.maxValue.ToString(CultureInfo.InvariantCulture));
            }
            Toggle toggle = gameObject.GetComponent<Toggle>();
            if (toggle != null)
            {
                Console.WriteLine("toggle " + gameObject.name + ": " + (toggle.isOn ? "on" : "off"));
            }
            TMP_Dropdown dropdown = gameObject.GetComponent<TMP_Dropdown>();
            if (dropdown != null)
            {
                Console.WriteLine("dropdown " + gameObject.name + ": " + dropdown.shownText + " of " + string.Join(", ", dropdown.options));
            }
            Image image = gameObject.GetComponent<Image>();
            if (image != null)
            {
                Console.WriteLine("image " + gameObject.name + ": " + (image.sprite == null ? "none" : image.sprite.name) + " " + image.color);
            }
            SpriteRenderer renderer = gameObject.GetComponent<SpriteRenderer>();
            if (renderer != null)
            {
                Console.WriteLine("sprite " + gameObject.name + " at " + gameObject.transform.position + " turned " + gameObject.transform.rotation + ": " + (renderer.sprite == null ? "none" : renderer.sprite.name));
            }
        }
    }
}
