using System.IO;
using System.Xml.Linq;
using Xunit;

namespace SysaVik.Tests
{
    public class ServicioTests : IClassFixture<Servidor>
    {
        /// <summary>
        /// {0} is the slot for the numeroComprobante element. The template has no other braces, so
        /// string.Format leaves the rest intact. The issue date 2026-12-11 fixes the expected CAE
        /// due date.
        /// </summary>
        const string FACTURA = @"<?xml version=""1.0"" encoding=""utf-8""?>
<Comprobante>
  <cuit>20123456786</cuit>
  <codigoTipoComprobante>6</codigoTipoComprobante>
  <numeroPuntoVenta>2</numeroPuntoVenta>
  {0}
  <fechaEmision>2026-12-11</fechaEmision>
</Comprobante>";

        readonly Servidor servidor;

        public ServicioTests(Servidor servidor)
        {
            this.servidor = servidor;
        }

        [Fact]
        public void TestMxnConServicioResponde()
        {
            using (Instalacion inst = new Instalacion(servidor.Url))
            {
                Assert.Contains("Test ElveRel Online OK", inst.Ejecutar("-testmxn"));
            }
        }

        [Fact]
        public void TestAfipSegunElServicio()
        {
            using (Instalacion inst = new Instalacion(servidor.Url))
            {
                Assert.Contains("Test AFIP Online OK", inst.Ejecutar("-testafip"));
            }
            // A second, separate service with AFIP reported offline runs on its own free port and
            // is killed at the end of this block.
            using (Servidor offline = new Servidor(true))
            using (Instalacion inst = new Instalacion(offline.Url))
            {
                Assert.Contains("Test AFIP Online Offline", inst.Ejecutar("-testafip"));
            }
        }

        [Fact]
        public void CuitDelPadronEscribeCon()
        {
            using (Instalacion inst = new Instalacion(servidor.Url))
            {
                inst.Ejecutar("20123456786");
                XElement persona = XDocument.Load(inst.Ruta("salida/20123456786.con")).Root;
                Assert.Equal("PEREZ JUAN CARLOS", (string)persona.Element("razonSocial"));
                Assert.Equal("Monotributo", (string)persona.Element("condicionIVA"));
            }
        }

        [Fact]
        public void CuitQueNoSePuedeEscribirDejaError()
        {
            using (Instalacion inst = new Instalacion(servidor.Url))
            {
                // A folder at the .con path blocks writing that file, so the run is expected to
                // write a rejection to a .fe file instead.
                Directory.CreateDirectory(inst.Ruta("salida/20123456786.con"));
                inst.Ejecutar("20123456786");
                XElement fe = XDocument.Load(inst.Ruta("salida/20123456786.fe")).Root;
                Assert.Equal("R", (string)fe.Element("resultado"));
            }
        }

        [Fact]
        public void TestConCuitEscribeLog()
        {
            using (Instalacion inst = new Instalacion(servidor.Url))
            {
                // -test is expected to add a .log next to the .con answer.
                inst.Ejecutar("-test", "20123456786");
                Assert.True(File.Exists(inst.Ruta("salida/20123456786.con")));
                Assert.Contains("Escrito archivo de Respuesta", File.ReadAllText(inst.Ruta("salida/20123456786.log")));
            }
        }

        [Fact]
        public void ComprobanteAutorizadoConCae()
        {
            // remove: true is expected to make the program delete the input once it is authorized.
            using (Instalacion inst = new Instalacion(servidor.Url, remove: true))
            {
                File.WriteAllText(inst.Ruta("entrada/f1.xml"), string.Format(FACTURA, "<numeroComprobante>1234</numeroComprobante>"));
                inst.Ejecutar("f1.xml");
                XElement fe = XDocument.Load(inst.Ruta("salida/f1.fe")).Root;
                Assert.Equal("A", (string)fe.Element("resultado"));
                Assert.Equal("20123456786", (string)fe.Element("cuit"));
                Assert.Equal("2", (string)fe.Element("numeroPuntoVenta"));
                Assert.Equal("1234", (string)fe.Element("numeroComprobante"));
                Assert.Matches("^[0-9]{14}$", (string)fe.Element("CAE"));
                Assert.Equal("2026-12-21", (string)fe.Element("fechaVencimientoCAE"));
                Assert.False(File.Exists(inst.Ruta("salida/f1.tmp")));
                Assert.False(File.Exists(inst.Ruta("entrada/f1.xml")));
            }
        }

        [Fact]
        public void ComprobanteSinNumeroRechazado()
        {
            using (Instalacion inst = new Instalacion(servidor.Url))
            {
                File.WriteAllText(inst.Ruta("entrada/f2.xml"), string.Format(FACTURA, ""));
                inst.Ejecutar("f2.xml");
                XElement fe = XDocument.Load(inst.Ruta("salida/f2.fe")).Root;
                Assert.Equal("R", (string)fe.Element("resultado"));
                Assert.Contains("numeroComprobante", fe.ToString());
                // remove is left false here, so the input stays in entrada.
                Assert.True(File.Exists(inst.Ruta("entrada/f2.xml")));
            }
        }
    }
}
