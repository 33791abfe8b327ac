// The start: plays Unity's part and no more. It registers one builder a scene, creates the project context,
// loads the scene named on the command line, then runs frames and reads input lines from stdin:
//   wait SECONDS | click X Y | drag X1 Y1 X2 Y2 | key NAME | send OBJECT METHOD [ARG] | console LINE | show
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    private const float Frame = 1 / 30f;

    public static void Main(string[] args)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Scenes.CreateProjectContext();
        SceneManager.LoadScene(args.Length > 0 ? args[0] : "Loading");
        Engine.Run(1, Frame);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            try
            {
                Execute(line.Trim());
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
            }
        }
    }

    private static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>Runs one input line.</summary>
    public static void Execute(string line)
    {
        var words = line.Split(' ');
        switch (words[0])
        {
            case "wait":
                Engine.Run(F(words[1]), Frame);
                break;
            case "click":
                Drag(new Vector3(F(words[1]), F(words[2])), new Vector3(F(words[1]), F(words[2])));
                break;
            case "drag":
                Drag(new Vector3(F(words[1]), F(words[2])), new Vector3(F(words[3]), F(words[4])));
                break;
            case "key":
                var key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true);
                Engine.KeyDown(key);
                Engine.Step(Frame);
                Engine.KeyUp(key);
                Engine.Step(Frame);
                break;
            case "send":
                Send(words[1], words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
                Engine.Step(Frame);
                break;
            case "console":
                if (Opencoding.Console.DebugConsole.Open()) Opencoding.Console.DebugConsole.Execute(string.Join(" ", words.Skip(1)));
                else Console.WriteLine("The console stays shut");
                Engine.Step(Frame);
                break;
            case "show":
                Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
                foreach (var root in SceneManager.GetActiveScene().GetRootGameObjects().Concat(UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.transform.parent == null)).Distinct())
                {
                    Show(root.transform, "");
                }
                break;
            default:
                Console.WriteLine("Unknown input: " + words[0]);
                break;
        }
    }

    /// <summary>Press at from, move to to over a few frames, release.</summary>
    private static void Drag(Vector3 from, Vector3 to)
    {
        Engine.MouseDown(0, from);
        Engine.Step(Frame);
        for (int i = 1; i <= 5 && from != to; i++)
        {
            Engine.MouseMove(Vector3.Lerp(from, to, i / 5f));
            Engine.Step(Frame);
        }
        Engine.MouseUp(0, to);
        Engine.Step(Frame);
    }

    /// <summary>
    /// What a UI button's onClick does: calls the method on the scripts of the scene's object of that name, active or
    /// not, the argument converted; a yes or no answer is printed.
    /// </summary>
    private static void Send(string objectName, string method, string argument)
    {
        var target = SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(r => r.GetComponentsInChildren<Transform>(true))
            .FirstOrDefault(t => t.name == objectName) ?? throw new ArgumentException("No object " + objectName);
        foreach (var script in target.GetComponents<MonoBehaviour>())
        {
            var info = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == (argument == null ? 0 : 1));
            if (info == null) continue;
            var parameters = info.GetParameters();
            var result = info.Invoke(script, parameters.Length == 0 ? null : new[] { Convert.ChangeType(argument, parameters[0].ParameterType, CultureInfo.InvariantCulture) });
            if (info.ReturnType == typeof(bool)) Console.WriteLine(method + " answers " + result);
            return;
        }
        throw new ArgumentException(objectName + " has no method " + method);
    }

    /// <summary>
    /// Prints an active object, the text it shows, what a screen would show of its state (a UI object's position,
    /// a faded group, a switched-off component), and its active children.
    /// </summary>
    private static void Show(Transform transform, string indent)
    {
        if (!transform.gameObject.activeInHierarchy) return;
        var states = transform.gameObject.GetComponents<Component>().Select(c => c switch
        {
            UnityEngine.UI.Text text => " \"" + text.text + "\"",
            RectTransform rect when rect.anchoredPosition != Vector2.zero => " at " + rect.anchoredPosition,
            Transform t when !(t is RectTransform) && t.localPosition != Vector3.zero => " at " + t.position,
            RagnaCycle.BuildingAnimationShader shader when shader.RedAmount > 0 => " (red)",
            Animator animator when new[] { "Open", "Bump", "End" }.FirstOrDefault(animator.GetCurrentAnimatorStateInfo(0).IsName) is string state => " (plays " + state + ")",
            CanvasGroup group when group.alpha != 1 => " alpha " + group.alpha.ToString("0.##"),
            UnityEngine.UI.Button button when !button.interactable => " (not interactable)",
            ParticleSystem particles when particles.isPlaying => " (particles playing)",
            Behaviour behaviour when !behaviour.enabled => " (" + behaviour.GetType().Name + " off)",
            _ => ""
        });
        Console.WriteLine(indent + transform.name + string.Concat(states));
        foreach (Transform child in transform) Show(child, indent + "  ");
    }
}
