/*
 * Writes each public instance property of any object to the console as one "Name: value" line.
 */
using System;
using System.Reflection;

namespace ZALTADEXConfig.Operations
{
    public static class ConsoleManager
    {
        public static void VarDump(object obj)
        {
            // obj must not be null, because GetType is called on it.
            foreach (PropertyInfo prop in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                Console.WriteLine($"{prop.Name}: {prop.GetValue(obj)}");
            }
        }
    }
}
