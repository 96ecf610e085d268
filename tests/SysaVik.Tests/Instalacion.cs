/*
 * Builds a disposable copy of the program for tests to run against: a folder under the temp path
 * holding elverel.exe, ZALTADEXConfig.dll and, unless told otherwise, a FacturaConfig.xml whose
 * URL and Remove flag the test picks. Ejecutar launches that copy through mono with the folder as
 * working directory and returns everything it printed. Dispose removes the folder together with
 * all the run wrote. Mono holds the start settings and the run-and-capture step, and Servidor uses
 * them too.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SysaVik.Tests
{
    // Carpeta temporal con una copia de elverel.exe y su FacturaConfig.xml, desde donde se ejecuta como lo hace un usuario.
    public sealed class Instalacion : IDisposable
    {
        /// <summary>
        /// A GUID in N format (32 hex digits, no hyphens) keeps the folders of parallel or leftover
        /// runs apart.
        /// </summary>
        public string Carpeta { get; } = Path.Combine(Path.GetTempPath(), "elverel-" + Guid.NewGuid().ToString("N"));

        public Instalacion(string url = null, bool remove = false, bool conConfig = true)
        {
            // With no URL given, the config points at a port that was found free and has nothing
            // listening.
            url = url ?? Servidor.UrlLibre();
            // Only entrada is created; salida is left for the program to make.
            Directory.CreateDirectory(Path.Combine(Carpeta, "entrada"));
            foreach (string archivo in new[] { "elverel.exe", "ZALTADEXConfig.dll" })
            {
                // Both files must already be in the test output folder. File.Copy throws
                // otherwise, and then no config is written.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, archivo), Path.Combine(Carpeta, archivo));
            }
            if (conConfig)
            {
                // ElveRel_Path and ElveRel_Path_Out are relative. Tests expect them inside
                // Carpeta, since the program runs with Carpeta as its working directory.
                new XElement("FacturaConfig",
                    new XElement("ElveRel_URL", url),
                    new XElement("ElveRel_User", "usuario"),
                    new XElement("ElveRel_Pass", "clave"),
                    new XElement("ElveRel_Path", "entrada"),
                    new XElement("ElveRel_Path_Out", "salida"),
                    new XElement("ElveRel_Debug", "false"),
                    new XElement("ElveRel_Remove", remove ? "true" : "false"),
                    new XElement("ElveRel_OpenTimeout", "5")).Save(Path.Combine(Carpeta, "FacturaConfig.xml"));
            }
        }

        public string Ruta(string relativa) => Path.Combine(Carpeta, relativa);

        public string Ejecutar(params string[] args)
        {
            // The exe path goes first so mono loads it, and the caller's arguments follow
            // unchanged.
            return Mono.Ejecutar(Carpeta, new[] { Ruta("elverel.exe") }.Concat(args).ToArray());
        }

        public void Dispose()
        {
            Directory.Delete(Carpeta, true);
        }
    }

    public static class Mono
    {
        /// <summary>
        /// Each argument is wrapped in double quotes so that a path with spaces stays one argument.
        /// Output and error are redirected for the caller to read, and input is redirected but
        /// never written.
        /// </summary>
        public static ProcessStartInfo Inicio(string carpeta, string[] args)
        {
            return new ProcessStartInfo("mono", string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                WorkingDirectory = carpeta,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
        }

        public static string Ejecutar(string carpeta, string[] args)
        {
            using (Process proceso = Process.Start(Inicio(carpeta, args)))
            {
                // Standard error is drained in the background while output is read to the end.
                // Reading one stream after the other could stall if the child filled the error
                // pipe while the test waited on output.
                var error = proceso.StandardError.ReadToEndAsync();
                string salida = proceso.StandardOutput.ReadToEnd();
                // The two-minute limit starts only after standard output has closed.
                if (!proceso.WaitForExit(120000))
                {
                    proceso.Kill();
                    throw new TimeoutException("elverel no termino");
                }
                // Error text is appended after output, so assertions see both streams.
                return salida + error.Result;
            }
        }
    }
}
