// Does the engine's part: registers the scenes, loads the menu, then reads commands from standard
// input, one a line, and runs frames. The end of the input or Application.Quit ends the run, and
// PlayerPrefs are written then.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static bool quit;

    public static int Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Application.quitting += () => quit = true;
        Host.Load("menu");
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Execute(line, Console.Out);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
            {
                Console.Error.WriteLine("error: " + e.Message + " in: " + line);
                return 1;
            }
        }
        return 0;
    }

    /// <summary>Runs one input command; show writes to output.</summary>
    public static void Execute(string line, TextWriter output)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        string rest = line.Trim().Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "frames":
                for (int i = int.Parse(words[1]); i > 0 && !quit; i--) Host.RunFrame();
                break;
            case "hold":
                Input.SetButton(rest, true);
                break;
            case "release":
                Input.SetButton(rest, false);
                break;
            case "key":
                Input.PressKey(Enum.Parse<KeyCode>(rest));
                break;
            case "axis":
                int split = rest.LastIndexOf(' ');
                Input.SetAxis(rest.Substring(0, split), float.Parse(rest.Substring(split + 1), CultureInfo.InvariantCulture));
                break;
            case "mouse":
                Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0f);
                break;
            case "click":
                GameObject target = GameObject.Find(rest);
                Button button = target == null ? null : target.GetComponent<Button>();
                if (button == null) throw new ArgumentException("no active button " + rest);
                if (button.interactable && button.enabled) button.onClick.Invoke();
                Host.RunFrame();
                break;
            case "show":
                output.WriteLine("scene " + SceneManager.GetActiveScene().name);
                foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects()) Show(root.transform, output);
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
    }

    static void Show(Transform t, TextWriter output)
    {
        if (!t.gameObject.activeSelf) return;
        StringBuilder text = new StringBuilder(t.name);
        text.AppendFormat(CultureInfo.InvariantCulture, " ({0:F2}, {1:F2})", t.position.x, t.position.y);
        Text label = t.GetComponent<Text>();
        TextMeshProUGUI tmp = t.GetComponent<TextMeshProUGUI>();
        if (label != null) text.Append(" \"" + label.text + "\"");
        if (tmp != null) text.Append(" \"" + tmp.text + "\"");
        SpriteRenderer sr = t.GetComponent<SpriteRenderer>();
        if (sr != null && sr.sprite != null) text.Append(" sprite " + sr.sprite.name);
        if (sr != null && !sr.color.Equals(Color.white)) text.AppendFormat(CultureInfo.InvariantCulture, " color ({0:F2}, {1:F2}, {2:F2})", sr.color.r, sr.color.g, sr.color.b);
        Image image = t.GetComponent<Image>();
        if (image != null) text.AppendFormat(CultureInfo.InvariantCulture, " fill {0:F2}", image.fillAmount);
        Button button = t.GetComponent<Button>();
        if (button != null && !(button.interactable && button.enabled)) text.Append(" [off]");
        Canvas canvas = t.GetComponent<Canvas>();
        if ((canvas != null && !canvas.enabled) || (sr != null && !sr.enabled) || (image != null && !image.enabled)) text.Append(" [hidden]");
        output.WriteLine(text);
        foreach (Transform child in t) Show(child, output);
    }
}
