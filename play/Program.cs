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
        // A missing value reads as null, and any command with a missing or malformed value
        // prints the command list, as an unknown command does.
        Array.Resize(ref words, Math.Max(words.Length, 3));
        switch (words[0])
        {
            case "show":
                Show();
                break;
            case "ui":
                if (words[1] == null || !UseControl(words[1], words[2]))
                {
                    goto default;
                }
                break;
            case "mouse":
                if (!TryNumber(words[1], out float x) || !TryNumber(words[2], out float y))
                {
                    goto default;
                }
                Camera camera = Camera.main;
                if (camera != null)
                {
                    EngineHost.mousePosition = camera.WorldToScreenPoint(new Vector3(x, y, 0));
                }
                break;
            case "click":
                int held = words[1] == null ? 1 : Frames(words[1]);
                if (held == 0)
                {
                    goto default;
                }
                EngineHost.mouseDown = true;
                Frames(held);
                EngineHost.mouseUp = true;
                Frames(1);
                break;
            case "press":
                if (words[1] == null)
                {
                    goto default;
                }
                KeyCode key = Input.KeyFromName(words[1]);
                EngineHost.keysDown.Add(key);
                EngineHost.keysHeld.Add(key);
                Frames(1);
                break;
            case "hold":
                int holding = Frames(words[2]);
                if (words[1] == null || holding == 0)
                {
                    goto default;
                }
                foreach (char letter in words[1])
                {
                    EngineHost.keysDown.Add(Input.KeyFromName(letter.ToString()));
                }
                EngineHost.keysHeld.UnionWith(EngineHost.keysDown);
                Frames(holding);
                break;
            case "wait":
                int waiting = Frames(words[1]);
                if (waiting == 0)
                {
                    goto default;
                }
                Frames(waiting);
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

    // At least one frame for a number of seconds; 0 when the text is no number.
    static int Frames(string seconds)
    {
        return TryNumber(seconds, out float number) ? Math.Max(1, (int)Math.Round(number * 60)) : 0;
    }

    static bool TryNumber(string text, out float number)
    {
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
    }

    // Uses a control as a pointer would: hovers it, clicks or sets it, runs its listeners (a toggle's
    // or dropdown's only when its value changes), then one frame. False, with nothing done, when
    // the value does not fit the control.
    static bool UseControl(string name, string value)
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
            return true;
        }
        Toggle toggle = control as Toggle;
        Slider slider = control as Slider;
        TMP_Dropdown dropdown = control as TMP_Dropdown;
        float number = 0;
        int index = 0;
        if ((toggle != null && value != null && value != "on" && value != "off")
            || (slider != null && !TryNumber(value, out number))
            || (dropdown != null && !(int.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out index) && index < dropdown.options.Count)))
        {
            return false;
        }
        control.onPointerEnter?.Invoke();
        if (control is Button button)
        {
            button.onClick?.Invoke();
        }
        else if (toggle != null)
        {
            bool isOn = value == null ? !toggle.isOn : value == "on";
            if (isOn != toggle.isOn)
            {
                toggle.isOn = isOn;
                toggle.onValueChanged?.Invoke(isOn);
            }
        }
        else if (slider != null)
        {
            slider.value = number;
            slider.onValueChanged?.Invoke(slider.value);
        }
        else if (dropdown != null && index != dropdown.value)
        {
            dropdown.value = index;
            dropdown.RefreshShownValue();
            dropdown.onValueChanged?.Invoke(index);
        }
        control.onPointerClick?.Invoke();
        Frames(1);
        return true;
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
