/*
 * Starts ElveRelServer.exe through mono on its own URL. The constructor returns only after the
 * service prints that it is listening, so tests can call it at once. Dispose kills the process and
 * waits for it to exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace SysaVik.Tests
{
    // Inicia el sustituto del servicio ElveRel (stubs/ElveRelServer) en un puerto libre de localhost.
    public sealed class Servidor : IDisposable
    {
        readonly Process proceso;

        /// <summary>
        /// This initializer runs before the constructor body, so the URL is ready to pass on the
        /// command line.
        /// </summary>
        public string Url { get; } = UrlLibre();

        public Servidor() : this(false)
        {
        }

        internal Servidor(bool afipOffline)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ElveRelServer.exe");
            proceso = Process.Start(Mono.Inicio(AppDomain.CurrentDomain.BaseDirectory, afipOffline ? new[] { exe, Url, "-afipoffline" } : new[] { exe, Url }));
            string linea = proceso.StandardOutput.ReadLine();
            if (linea == null || !linea.Contains("escuchando"))
            {
                throw new InvalidOperationException("El servicio no inicio: " + linea + proceso.StandardError.ReadToEnd());
            }
        }

        public static string UrlLibre()
        {
            // Port 0 lets the system pick a free port, which is read back and released.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int puerto = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return $"http://localhost:{puerto}/Factura.svc";
        }

        public void Dispose()
        {
            proceso.Kill();
            proceso.WaitForExit();
            proceso.Dispose();
        }
    }
}
