/*
 * Dispatches the command line by reflection. Every public static method in this assembly that
 * carries a [Command] attribute can be run, the first argument picks one by exact name, and the
 * remaining arguments are passed to it as one string array.
 */
using System;
using System.Linq;
using System.Reflection;

using Vit.ConsoleUtil;

namespace VsTool.Cmd
{
    public class Program
    {
        // Runs the public static method whose [Command] is the first argument; else prints each command's [Remarks].
        public static int Main(string[] args)
        {
            // This query is lazy, so the reflection scan runs again when the usage listing below
            // enumerates it.
            var commands = typeof(Program).Assembly.GetTypes()
                .SelectMany(type => type.GetMethods(BindingFlags.Public | BindingFlags.Static))
                .Where(method => method.GetCustomAttribute<CommandAttribute>() != null);

            // With empty args nothing matches, so the usage listing is printed. Names compare
            // case-sensitively, and the first match in type order wins.
            var command = commands.FirstOrDefault(method => args.Length > 0 && method.GetCustomAttribute<CommandAttribute>().Name == args[0]);
            if (command != null)
            {
                // The target must take exactly one string[] parameter. Its return value is
                // discarded, so Main returns 0 whatever the command returns.
                command.Invoke(null, new object[] { args.Skip(1).ToArray() });
                return 0;
            }

            foreach (var method in commands)
            {
                Console.WriteLine(method.GetCustomAttribute<CommandAttribute>().Name);
                foreach (var remarks in method.GetCustomAttributes<RemarksAttribute>())
                {
                    Console.WriteLine("    " + remarks.Text);
                }
            }
            return 1;
        }
    }
}
