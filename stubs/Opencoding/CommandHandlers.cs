// Stand-in for the Opencoding developer console plug-in.
using System;

namespace Opencoding.CommandHandlerSystem
{
    /// <summary>Marks a method as a console command.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandHandlerAttribute : Attribute { }
}
