/*
 * Runs elverel.exe as a separate process in a throwaway installation and checks its console text
 * and output files for commands, configuration and input errors that need no working service, plus
 * a compression round trip through ZipHelper. Each test builds its own Instalacion. The default
 * one points at a localhost port that was free when probed and has nothing listening, so every
 * call to the service fails.
 */
using System.IO;
using System.Text;
using Xunit;
using ZALTADEXConfig.Operations;

namespace SysaVik.Tests
{
    public class ComandosTests
    {
        [Fact]
        public void HelpMuestraElManual()
        {
            using (Instalacion inst = new Instalacion())
            {
                string salida = inst.Ejecutar("-help");
                Assert.Contains("elverel.exe [-test] [-p] ARCHIVO.xml|CUIT", salida);
                Assert.Contains("-testafip", salida);
            }
        }

        [Fact]
        public void CfgMuestraLosValoresDeLaConfiguracion()
        {
            // The config stores ElveRel_Remove as lowercase "true", yet the expected line reads
            // "True". ElveRel_OpenTimeout 5 is the value Instalacion always writes.
            using (Instalacion inst = new Instalacion("http://localhost:9/Otro.svc", remove: true))
            {
                string salida = inst.Ejecutar("-cfg");
                Assert.Contains("ElveRel_URL: http://localhost:9/Otro.svc", salida);
                Assert.Contains("ElveRel_Path_Out: salida", salida);
                Assert.Contains("ElveRel_Remove: True", salida);
                Assert.Contains("ElveRel_OpenTimeout: 5", salida);
            }
        }

        [Fact]
        public void SinParametrosPideAyuda()
        {
            using (Instalacion inst = new Instalacion())
            {
                Assert.Contains("No se detectaron parametros", inst.Ejecutar());
            }
        }

        [Fact]
        public void SinArchivoDeConfiguracionSeCierra()
        {
            // conConfig false leaves FacturaConfig.xml unwritten, so even -cfg is expected to stop
            // with the missing-config message.
            using (Instalacion inst = new Instalacion(conConfig: false))
            {
                Assert.Contains("No existe el archivo de configuracion", inst.Ejecutar("-cfg"));
            }
        }

        [Fact]
        public void TestsSinServicioAvisanOffline()
        {
            using (Instalacion inst = new Instalacion())
            {
                Assert.Contains("Test ElveRel Online Offline", inst.Ejecutar("-testmxn"));
                Assert.Contains("Test ElveRel Online Offline", inst.Ejecutar("-testafip"));
            }
        }

        [Fact]
        public void ComprobanteSinServicioRespuestaVacia()
        {
            using (Instalacion inst = new Instalacion())
            {
                // The file sits in entrada, the configured input folder, while only its bare name
                // is passed. With no listener, the run is expected to report a retry and then
                // write exactly the empty-response marker to salida/f1.fe. Instalacion creates
                // only entrada, so the salida folder must come from the run itself.
                File.WriteAllText(inst.Ruta("entrada/f1.xml"), "<Comprobante />");
                Assert.Contains("Reintentando conexion", inst.Ejecutar("f1.xml"));
                Assert.Equal("-->Respuesta Vacia<--", File.ReadAllText(inst.Ruta("salida/f1.fe")));
            }
        }

        [Fact]
        public void SalidaQueNoEsCarpetaSeInforma()
        {
            using (Instalacion inst = new Instalacion())
            {
                // A plain file named salida takes the place of the output folder. The run is
                // expected to mention it and to end without an unhandled-exception report; such a
                // report would arrive on standard error, which Mono.Ejecutar merges into the
                // returned text.
                File.WriteAllText(inst.Ruta("salida"), "");
                string salida = inst.Ejecutar("f1.xml");
                Assert.Contains("salida", salida);
                Assert.DoesNotContain("Unhandled", salida);
            }
        }

        [Fact]
        public void ArchivoDeEntradaInexistente()
        {
            using (Instalacion inst = new Instalacion())
            {
                // f9.xml is never created. Besides the message, no temporary file may be left in
                // salida.
                Assert.Contains("-->Archivo de entrada no existe", inst.Ejecutar("f9.xml"));
                Assert.False(File.Exists(inst.Ruta("salida/f9.tmp")));
            }
        }

        [Fact]
        public void ZipHelperDevuelveLoComprimido()
        {
            // The 5000 repeated characters make the data compressible, and ñ adds a two-byte UTF-8
            // sequence. The round trip must therefore keep non-ASCII bytes intact for both values
            // of the second argument of Comprimir.
            byte[] datos = Encoding.UTF8.GetBytes(new string('x', 5000) + "<comprobante>ñ</comprobante>");
            foreach (bool optimo in new[] { true, false })
            {
                byte[] comprimido = ZipHelper.Comprimir(datos, optimo);
                Assert.True(comprimido.Length < datos.Length);
                Assert.Equal(datos, ZipHelper.DescomprimirByteArray(comprimido));
            }
        }
    }
}
