// Sustituto del servicio web ElveRel (IFactura), que no se puede tener aqui: aloja el contrato con
// BasicHttpBinding para ejecutar y probar elverel.exe. No es el servicio real ni habla con AFIP.
using SysaVik.WSElveRel;
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;

namespace ElveRelServer
{
    class Program
    {
        static void Main(string[] args)
        {
            string url = args.FirstOrDefault(a => !a.StartsWith("-")) ?? "http://localhost:8733/Factura.svc";
            FacturaService servicio = new FacturaService(!args.Contains("-afipoffline"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "padron.xml"));
            using (ServiceHost host = new ServiceHost(servicio, new Uri(url)))
            {
                host.AddServiceEndpoint(typeof(IFactura), new BasicHttpBinding { MaxReceivedMessageSize = 819222, MaxBufferSize = 819222 }, "");
                host.Open();
                Console.WriteLine($"Servicio ElveRel (sustituto) escuchando en {url}. Enter para terminar.");
                if (Console.ReadLine() == null)
                {
                    Thread.Sleep(Timeout.Infinite);
                }
            }
        }
    }
}
