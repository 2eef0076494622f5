// Stand-in for the library Vit.ConsoleUtil, which no registry serves: only the members this tool calls.
using System;

namespace Vit.ConsoleUtil
{
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandAttribute : Attribute
    {
        public string Name;

        public CommandAttribute(string name)
        {
            Name = name;
        }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class RemarksAttribute : Attribute
    {
        public string Text;

        public RemarksAttribute(string text)
        {
            Text = text;
        }
    }

    public static class ConsoleHelp
    {
        // The value that follows name in args, or null when name is absent or last.
        public static string GetArg(string[] args, string name)
        {
            int i = Array.IndexOf(args, name);
            return i < 0 || i + 1 >= args.Length ? null : args[i + 1];
        }

        public static void Log(string message)
        {
            Console.WriteLine(message);
        }
    }
}
