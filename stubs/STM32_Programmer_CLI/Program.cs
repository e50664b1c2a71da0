// Stand-in for ST's STM32_Programmer_CLI with one ST-Link probe and one sensor attached. It takes only
// the options the configurator passes and keeps the sensor's simulated flash in flash.txt beside it.
// STM32_TARGET holds the target's device ID (default 0x467), or "none" when no target is attached.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace STM32_Programmer_CLI
{
    internal static class Program
    {
        static int Main(string[] args)
        {
            // Under Mono the exe's path may keep the caller's backslashes: read them as separators.
            string exe = typeof(Program).Assembly.Location.Replace('\\', Path.DirectorySeparatorChar);
            string flashFile = Path.Combine(Path.GetDirectoryName(exe), "flash.txt");
            // Flash here is a list of text lines in flash.txt, unlike the real
            // STM32_Programmer_CLI, which programs the target's memory.
            var flash = new List<string>(File.Exists(flashFile) ? File.ReadAllLines(flashFile) : new string[0]);
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "-c":
                            if (Next(args, ref i) != "port=swd") throw new ArgumentException("Unsupported connection: " + args[i]);
                            string target = Environment.GetEnvironmentVariable("STM32_TARGET") ?? "0x467";
                            Console.WriteLine("ST-LINK SN  : 0001");
                            if (target == "none") throw new InvalidOperationException("No STM32 target found!");
                            Console.WriteLine("Device ID   : " + target);
                            Console.WriteLine("Device name : " + (target == "0x467" ? "STM32G0B1/G0C1" : "Unknown"));
                            break;
                        case "-e":
                            if (Next(args, ref i) != "all") throw new ArgumentException("Unsupported erase: " + args[i]);
                            flash.Clear();
                            break;
                        case "-d":
                            // The -d option only records the file's path in this stub; the real
                            // CLI reads the file and downloads its contents to the target.
                            flash.Add("firmware=" + Next(args, ref i));
                            break;
                        case "-w32":
                            uint address = ParseWord(Next(args, ref i));
                            uint value = ParseWord(Next(args, ref i));
                            flash.RemoveAll(line => line.StartsWith("0x" + address.ToString("X8") + "="));
                            flash.Add("0x" + address.ToString("X8") + "=0x" + value.ToString("X8"));
                            break;
                        case "-y":
                        case "-q":
                            break;
                        case "-rst":
                            Console.WriteLine("MCU Reset");
                            break;
                        default:
                            throw new ArgumentException("Unknown option: " + args[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
                return 1;
            }
            File.WriteAllLines(flashFile, flash);
            return 0;
        }

        static string Next(string[] args, ref int i)
        {
            if (++i >= args.Length) throw new ArgumentException("Missing value after " + args[i - 1]);
            return args[i];
        }

        // Decimal, or hexadecimal with 0x.
        static uint ParseWord(string text)
        {
            return text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? uint.Parse(text.Substring(2), NumberStyles.AllowHexSpecifier)
                : uint.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
