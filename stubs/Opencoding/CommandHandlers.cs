// Stand-in for the Opencoding developer console plug-in: command handlers registered from [CommandHandler]
// methods, and a console that opens only when its ConsoleAboutToOpen check allows it and runs a typed line on
// the registered handlers, its arguments converted to the parameters' types.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Opencoding.Console;

namespace Opencoding.CommandHandlerSystem
{
    /// <summary>Marks a method as a console command.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandHandlerAttribute : Attribute
    {
        public string Description { get; set; }
    }

    public static class CommandHandlers
    {
        internal static readonly Dictionary<string, (object target, MethodInfo method)> handlers =
            new Dictionary<string, (object, MethodInfo)>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Registers each [CommandHandler] method of the object, private ones too, by its name.</summary>
        public static void RegisterCommandHandlers(object target)
        {
            foreach (var method in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(m => m.IsDefined(typeof(CommandHandlerAttribute))))
            {
                handlers[method.Name] = (target, method);
            }
        }
    }
}

namespace Opencoding.Console
{
    using Opencoding.CommandHandlerSystem;

    public static class DebugConsole
    {
        /// <summary>Asked before the console opens; false keeps it shut.</summary>
        public static Func<bool> ConsoleAboutToOpen { get; set; }

        public static bool IsVisible { get; set; }

        /// <summary>The stand-in's own entry: opens the console, as its gesture would.</summary>
        public static bool Open()
        {
            IsVisible = ConsoleAboutToOpen == null || ConsoleAboutToOpen();
            return IsVisible;
        }

        /// <summary>The stand-in's own entry: runs a typed line, "Command arg1 arg2", while the console is open.</summary>
        public static void Execute(string line)
        {
            if (!IsVisible)
            {
                UnityEngine.Debug.LogWarning("The console is closed");
                return;
            }
            var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || !CommandHandlers.handlers.TryGetValue(words[0], out var handler))
            {
                UnityEngine.Debug.LogError("Unknown command: " + line);
                return;
            }
            var parameters = handler.method.GetParameters();
            if (parameters.Length != words.Length - 1)
            {
                UnityEngine.Debug.LogError(words[0] + " takes " + parameters.Length + " argument(s)");
                return;
            }
            object[] arguments;
            try
            {
                arguments = parameters.Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            }
            catch (FormatException)
            {
                UnityEngine.Debug.LogError("Wrong arguments for " + words[0] + ": " + string.Join(", ", parameters.Select(p => p.ParameterType.Name)));
                return;
            }
            handler.method.Invoke(handler.target, arguments);
        }
    }
}
