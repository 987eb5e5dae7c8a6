// The typed commands: show, wait S, click NAME, press/drag/release NAME X Y, slide NAME V.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Commands
{
    public static void Execute(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var numbers = words.Skip(words.FirstOrDefault() == "wait" ? 1 : 2)
            .Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : float.NaN).ToArray();
        var pointer = new PointerEventData { position = numbers.Length == 2 ? new Vector2(numbers[0], numbers[1]) : default };
        switch ((words.FirstOrDefault(), numbers.Length, numbers.Any(float.IsNaN)))
        {
            case ("show", 0, false) when words.Length == 1:
                Show();
                break;
            case ("wait", 1, false):
                for (int frames = (int)Math.Round(numbers[0] / Host.Step); frames > 0; frames--)
                {
                    Host.Frame();
                }
                break;
            case ("click", 0, false) when words.Length == 2:
                On<IPointerClickHandler>(words[1], h => h.OnPointerClick(pointer));
                break;
            case ("press", 2, false):
                On<IPointerDownHandler>(words[1], h => h.OnPointerDown(pointer));
                break;
            case ("drag", 2, false):
                On<IDragHandler>(words[1], h => h.OnDrag(pointer));
                break;
            case ("release", 2, false):
                On<IPointerUpHandler>(words[1], h => h.OnPointerUp(pointer));
                break;
            case ("slide", 1, false):
                On<Slider>(words[1], s => s.value = numbers[0]);
                break;
            default:
                Console.WriteLine($"cannot read: {line}");
                break;
        }
    }

    static void On<T>(string name, Action<T> act)
    {
        var go = GameObject.Find(name);
        if (go == null)
        {
            Console.WriteLine($"no active object named {name}");
            return;
        }
        Array.ForEach(go.GetComponents<T>(), act);
    }

    // The screen: its size, then one line an active object.
    static void Show()
    {
        Console.WriteLine($"screen {Screen.width}x{Screen.height} {(Screen.fullScreen ? "fullscreen" : "windowed")}");
        foreach (var go in Host.Objects.Where(o => o.activeSelf))
        {
            var yaw = go.transform.rotation.eulerAngles.y;
            Console.WriteLine(go.name + " " + go.transform.position + (yaw != 0 ? $" yaw {yaw.ToString("0.##", CultureInfo.InvariantCulture)}" : "")
                + string.Concat(go.GetComponents<Component>().Select(Part)));
        }
    }

    static string Part(Component part) => part switch
    {
        Text text => $" text \"{text.text}\"",
        Image image => $" image {image.material?.ToString() ?? "-"}" + (image.sprite != null ? $" sprite {image.sprite.name}" : "") + (image.color.a == 0 ? " hidden" : ""),
        RawImage image => $" rawimage {image.material}",
        Slider slider => " slider " + slider.value.ToString("0.##", CultureInfo.InvariantCulture),
        Animator animator => $" animator {animator.state ?? "-"}",
        RectTransform rect => $" anchored {rect.anchoredPosition}",
        _ => ""
    };
}
