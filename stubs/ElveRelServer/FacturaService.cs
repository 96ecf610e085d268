// Sustituto del servicio web ElveRel: autoriza comprobantes con un CAE inventado y responde el padron
// desde padron.xml. No es el servicio real ni habla con AFIP.
using SysaVik.WSElveRel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using ZALTADEXConfig.Operations;

namespace ElveRelServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class FacturaService : IFactura
    {
        static readonly string[] CAMPOS = { "cuit", "codigoTipoComprobante", "numeroPuntoVenta", "numeroComprobante", "fechaEmision" };
        readonly bool afipOnline;
        readonly List<PersonaAFIP> padron;
        readonly Random random = new Random();

        public FacturaService(bool afipOnline, string padronPath)
        {
            this.afipOnline = afipOnline;
            using (StreamReader reader = new StreamReader(padronPath))
            {
                padron = (List<PersonaAFIP>)new XmlSerializer(typeof(List<PersonaAFIP>)).Deserialize(reader);
            }
        }

        public List<Adjunto> FacturarComprobante(string id_usuario, string password, string datos_puesto, Adjunto info_comprobante)
        {
            XDocument fe = Autorizar(ZipHelper.DescomprimirByteArray(info_comprobante.adjunto_contenido));
            byte[] contenido = Encoding.UTF8.GetBytes(fe.Declaration + Environment.NewLine + fe);
            return new List<Adjunto>
            {
                new Adjunto { adjunto_nombre = Path.ChangeExtension(info_comprobante.adjunto_nombre, "fe"), adjunto_contenido = ZipHelper.Comprimir(contenido, true) }
            };
        }

        XDocument Autorizar(byte[] comprobante)
        {
            XDocument fe = XDocument.Parse(String.Format(SysaVik.Program.xml_error_template, ""));
            XElement raiz = fe.Root;
            string error = null;
            try
            {
                XElement datos = XDocument.Load(new MemoryStream(comprobante)).Root;
                foreach (string campo in CAMPOS)
                {
                    raiz.Element(campo).Value = datos.Descendants(campo).Select(e => e.Value.Trim()).FirstOrDefault() ?? "";
                    if (error == null && raiz.Element(campo).Value == "")
                    {
                        error = $"Falta {campo} en el comprobante";
                    }
                }
            }
            catch (XmlException ex)
            {
                error = $"El comprobante no es un XML valido: {ex.Message}";
            }

            DateTime emision = DateTime.MinValue;
            if (error == null && !DateTime.TryParse(raiz.Element("fechaEmision").Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out emision))
            {
                error = "fechaEmision no es una fecha (aaaa-mm-dd)";
            }
            if (error != null)
            {
                raiz.Descendants("descripcion").Single().Value = error;
                return fe;
            }

            raiz.Element("resultado").Value = "A";
            raiz.Element("CAE").ReplaceWith(new XElement("CAE", random.Next(10000000, 99999999).ToString() + random.Next(100000, 999999).ToString()));
            raiz.Element("fechaVencimientoCAE").ReplaceWith(new XElement("fechaVencimientoCAE", emision.AddDays(10).ToString("yyyy-MM-dd")));
            raiz.Element("AutorizarComprobanteDescripcion").Remove();
            raiz.Element("modo").Value = "CAE";
            return fe;
        }

        public PersonaAFIP DatosPersona(string id_usuario, string password, long cuit)
        {
            return padron.FirstOrDefault(p => p.idPersona == cuit);
        }

        public bool ServerAFIPOnline()
        {
            return afipOnline;
        }
    }
}
