/*
 * Runs one command-line job against a remote billing service, choosing the job from the arguments
 * and a loaded configuration. It either looks up taxpayer data for an 11-digit number and saves it
 * as XML, or sends a local XML file compressed to the service and writes each returned attachment
 * into the output folder. Main checks flags first and takes the last argument as the action, from
 * which it derives the log, error and marker file names. Every service call goes through a
 * FacturaClient built from CreateBasicHttpBinding and CreateEndPoint. Failures are written as an
 * XML rejection built from xml_error_template, and the static logFile is shared with Mensaje once
 * Main has created it.
 */
namespace SysaVik
{
    using ZALTADEXConfig.Config;
    using ZALTADEXConfig.Operations;
    using SysaVik.Helpers;
    using SysaVik.WSElveRel;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Security;
    using System.ServiceModel;
    using System.Text;
    using System.Xml.Serialization;

    class Program
    {
        static string path_current = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        /// <summary>
        /// Stays null until Main has read the action argument, so Mensaje writes only to the
        /// console before that point.
        /// </summary>
        static LogHelper logFile;
        static char sep = '@';
        /// <summary>
        /// Loaded once when the type is initialized; Main treats null as a missing configuration
        /// file and exits before anything else.
        /// </summary>
        static FacturaConfig cfg = FacturaConfigLoader.LoadConfig();
        /// <summary>
        /// Caps the attempts per service call: with 3, the test `retries_count++ &lt; 3` passes for
        /// the counts 0, 1 and 2, so there is one call plus two retries.
        /// </summary>
        static int max_retries = 3;
        const string FACTEXT = ".xml";
        /// <summary>
        /// A rejected result (resultado R) with a single E-type description. String.Format puts the
        /// text into {0}; callers pass it through SecurityElement.Escape so that characters like
        /// &lt; and &amp; keep the document well-formed. The template has no other braces, so
        /// Format accepts it.
        /// </summary>
        public static string xml_error_template =
            @"<?xml version=""1.0"" encoding=""utf-8""?>
<AutorizarComprobante xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <resultado>R</resultado>
  <cuit></cuit>
  <codigoTipoComprobante></codigoTipoComprobante>
  <numeroPuntoVenta></numeroPuntoVenta>
  <numeroComprobante></numeroComprobante>
  <fechaEmision></fechaEmision>
  <CAE xsi:nil=""true"" />
  <fechaVencimientoCAE xsi:nil=""true"" />
  <recuperado></recuperado>
  <reciclado></reciclado>
  <AutorizarComprobanteDescripcion>
    <AutorizarComprobanteDescripcion>
      <tipo>E</tipo>
      <codigo>10000</codigo>
      <descripcion>{0}</descripcion>
    </AutorizarComprobanteDescripcion>
  </AutorizarComprobanteDescripcion>
  <modo></modo>
</AutorizarComprobante>";

        static void Main(string[] args)
        {
            string file_in = string.Empty;
            string file_path = string.Empty;
            string file_path_tmp = string.Empty;
            string file_error_fe = string.Empty;

            Stopwatch sw = new Stopwatch();
            Stopwatch sw_duration = new Stopwatch();
            int retries_count = 0;
            try
            {
                // This check runs before logFile exists, so the message reaches only the console.
                if (cfg == null)
                {
                    Mensaje("No existe el archivo de configuracion, el facturador se cerrara");
                    return;
                }

                if (!args.Any())
                {
                    Mensaje("No se detectaron parametros. Ejecute elverel.exe -help para instrucciones");
                    return;
                }

                // Flags are matched anywhere in args and checked in this order, so -help wins over
                // -cfg and both win over the test flags.
                if (ExistsParam(args, "-help"))
                {
                    ShowInfoConsole();
                    return;
                }

                if (ExistsParam(args, "-cfg"))
                {
                    ShowCfgConsole(cfg);
                    return;
                }

                if (ExistsParam(args, "-testmxn")) 
                {
                    TestElveRel();
                    return;
                }

                if (ExistsParam(args, "-testafip")) 
                { 
                    TestElveRelAFIP();
                    return;
                }

                // Sets debug on the loaded config, which turns on every logging and timing branch
                // below.
                if (ExistsParam(args, "-test"))
                {
                    cfg.ElveRel_Debug = true;
                }

                // The action is always the last argument, so flags may come before it: ["-test",
                // "factura.xml"] gives "factura.xml". Main has already ensured args is not empty.
                file_in = GetActionParam(args);
                // Both paths come from the action name inside the output folder: "factura.xml"
                // gives factura.log and factura.fe. Once file_error_fe is set, the outer catch
                // writes errors there instead of to the console.
                logFile = new LogHelper(Path.ChangeExtension(Path.Combine(cfg.ElveRel_Path_Out, file_in), "log"));
                file_error_fe = Path.ChangeExtension(Path.Combine(cfg.ElveRel_Path_Out, file_in), "fe");

                if (cfg.ElveRel_Debug)
                {
                    sw_duration.Start();
                }

                // Any 11-character action that parses as a long is taken as a number to look up;
                // "20123456789" becomes the cuit 20123456789.
                if (IsCUIT(file_in, out long cuit))
                {
                    // Exceptions that the retry loop does not catch end the lookup here and go to
                    // the .fe file, so the outer catch does not see them.
                    try
                    {
                        FacturaClient servicio = new FacturaClient(CreateBasicHttpBinding(), CreateEndPoint(cfg.ElveRel_URL));

                        if (cfg.ElveRel_Debug)
                        {
                            logFile.AppendText($"Enviando consulta padron a {cfg.ElveRel_URL}");
                        }


                        // EndpointNotFoundException derives from CommunicationException, so it has
                        // to be caught first; both are only logged and retried. If every attempt
                        // fails, no .con file is written.
                        while (retries_count++ < max_retries)
                        {
                            try
                            {
                                PersonaAFIP persona = servicio.DatosPersona(cfg.ElveRel_User, cfg.ElveRel_Pass, cuit);

                                if (cfg.ElveRel_Debug)
                                {
                                    // sw_duration runs only in debug mode, so this is the time
                                    // since processing started.
                                    logFile.AppendText($"Recibida respuesta padron -> {sw_duration.ElapsedMilliseconds} ms");
                                }

                                // A name without an extension gets one added: "20123456789"
                                // becomes 20123456789.con in the output folder.
                                string file_path_out_con = Path.ChangeExtension(Path.Combine(cfg.ElveRel_Path_Out, file_in), "con");

                                if (cfg.ElveRel_Debug)
                                {
                                    logFile.AppendText($"Escribiendo archivo de Respuesta -> {file_path_out_con}");
                                }

                                SerializeToXmlFile(persona, file_path_out_con);

                                if (cfg.ElveRel_Debug)
                                {
                                    logFile.AppendText($"Escrito archivo de Respuesta -> {file_path_out_con}");
                                }

                                break;
                            }
                            catch (EndpointNotFoundException ex_endPointNotFound)
                            {
                                if (cfg.ElveRel_Debug)
                                {
                                    logFile.AppendText(ex_endPointNotFound.ToString());
                                }
                            }
                            catch (CommunicationException ex_cEx)
                            {
                                if (cfg.ElveRel_Debug)
                                {
                                    logFile.AppendText(ex_cEx.ToString());
                                }

                            }

                            // Printed after every failed attempt, the last one included.
                            Mensaje("Reintentando conexion");
                        }
                    }
                    catch (Exception ex)
                    {
                        File.WriteAllText(file_error_fe, String.Format(xml_error_template, SecurityElement.Escape(ex.ToString())));
                    }
                }
                else
                {
                    file_path = Path.Combine(cfg.ElveRel_Path, file_in);
                    file_path_tmp = Path.ChangeExtension(Path.Combine(cfg.ElveRel_Path_Out, file_in), "tmp");
                    // Marks the job as in progress in the output folder before the input is even
                    // checked; the finally block removes it on every path.
                    File.WriteAllText(file_path_tmp, "<<---PROCESANDO--->>");

                    if (cfg.ElveRel_Debug)
                    {
                        logFile.AppendText($"file_path -> {file_path}");
                    }

                    // A missing input file ends the job with only a message; no .fe file is
                    // written, and the finally block still removes the marker.
                    if (!File.Exists(file_path))
                    {
                        Mensaje("-->Archivo de entrada no existe");

                        if (cfg.ElveRel_Debug)
                        {
                            logFile.AppendText("-->Archivo de entrada no existe");
                        }

                        return;
                    }

                    // Only the exact, case-sensitive ".xml" extension is sent, so "a.XML" is
                    // skipped and goes straight to the optional removal step.
                    if (Path.GetExtension(file_in) == FACTEXT)
                    {
                        Adjunto comprobante = new Adjunto();
                        comprobante.adjunto_nombre = file_in;

                        if (cfg.ElveRel_Debug)
                        {
                            sw.Start();
                            logFile.AppendText("Leyendo archivo de Entrada");
                        }

                        string file_content = File.ReadAllText(file_path);

                        if (cfg.ElveRel_Debug)
                        {
                            sw.Stop();
                            logFile.AppendText($"Leido archivo de Entrada -> {sw.ElapsedMilliseconds} ms | {file_content.Length} bytes ");
                            sw.Reset();
                            sw.Start();
                            logFile.AppendText("Zipeando archivo de Entrada");
                        }

                        // Invalid XML characters are stripped before UTF-8 encoding, and the bytes
                        // are compressed before sending.
                        comprobante.adjunto_contenido = Encoding.UTF8.GetBytes(file_content.RemoveInvalidXmlChars());
                        comprobante.adjunto_contenido = ZipHelper.Comprimir(comprobante.adjunto_contenido, true);

                        if (cfg.ElveRel_Debug)
                        {
                            sw.Stop();
                            logFile.AppendText($"Zipeado archivo de Entrada -> {sw.ElapsedMilliseconds} ms");
                        }

                        FacturaClient servicio = new FacturaClient(CreateBasicHttpBinding(), CreateEndPoint(cfg.ElveRel_URL));

                        if (cfg.ElveRel_Debug)
                        {
                            sw.Reset();
                            sw.Start();
                            logFile.AppendText($"Enviando mensaje a {cfg.ElveRel_URL}");
                        }

                        // Stays null when every attempt fails, which sends control to the
                        // empty-response branch below.
                        List<Adjunto> respuesta = null;
                        while (retries_count++ < max_retries)
                        {
                            try
                            {
                                respuesta = servicio.FacturarComprobante(cfg.ElveRel_User, cfg.ElveRel_Pass, GetVersionInfo(), comprobante);
                                break;
                            }
                            catch (EndpointNotFoundException ex_endPointNotFound) 
                            {
                                if (cfg.ElveRel_Debug)
                                {
                                    logFile.AppendText(ex_endPointNotFound.ToString());
                                }
                            }
                            catch (CommunicationException ex_cEx)
                            {
                                if (cfg.ElveRel_Debug)
                                {
                                    logFile.AppendText(ex_cEx.ToString());
                                }

                            }
                            Mensaje("Reintentando conexion");
                        }

                        if (cfg.ElveRel_Debug)
                        {
                            sw.Stop();
                            logFile.AppendText($"Recibida respuesta -> {sw.ElapsedMilliseconds} ms");
                        }

                        if (respuesta != null && respuesta.Any())
                        {
                            foreach (Adjunto adjunto in respuesta)
                            {
                                if (cfg.ElveRel_Debug)
                                {
                                    sw.Reset();
                                    sw.Start();
                                    logFile.AppendText($"Unzipeando archivo de Respuesta -> {adjunto.adjunto_nombre}");
                                }

                                // A returned name that resolves outside the output folder throws,
                                // and the outer catch turns that into a .fe error file.
                                string file_path_out = CombineInsideFolder(cfg.ElveRel_Path_Out, adjunto.adjunto_nombre);

                                byte[] byte_res = ZipHelper.DescomprimirByteArray(adjunto.adjunto_contenido);

                                if (cfg.ElveRel_Debug)
                                {
                                    sw.Stop();
                                    logFile.AppendText($"Unzipeado archivo de Respuesta -> {sw.ElapsedMilliseconds} ms | {byte_res.Length} bytes");
                                    sw.Reset();
                                    sw.Start();
                                    logFile.AppendText($"Escribiendo archivo de Respuesta -> {file_path_out}");
                                }

                                File.WriteAllBytes(file_path_out, byte_res);
                                // The marker is removed after the first attachment is written;
                                // deleting a file that no longer exists does not throw, so later
                                // loop passes are harmless.
                                File.Delete(file_path_tmp);

                                // Only in debug mode and only for .fe output: the mode is reported
                                // as CAEA when that text appears anywhere in the decoded bytes,
                                // otherwise as CAE.
                                if (cfg.ElveRel_Debug && file_path_out.EndsWith(".fe"))
                                {
                                    logFile.AppendText($"Modo de Factura -> {(Encoding.UTF8.GetString(byte_res).Contains("CAEA") ? "CAEA" : "CAE")}");
                                }

                                if (cfg.ElveRel_Debug)
                                {
                                    sw.Stop();
                                    logFile.AppendText($"Escrito archivo de Respuesta -> {sw.ElapsedMilliseconds} ms");
                                }
                            }
                        }
                        else
                        {
                            string res = "-->Respuesta Vacia<--";
                            Mensaje(res);

                            // Writes plain text, not the XML template, so readers of .fe files may
                            // receive either form.
                            File.WriteAllText(file_error_fe, res);
                        }
                    }

                    // Runs for any existing input, sent or not, including after an empty response.
                    // It is skipped when an exception escapes or the input is missing.
                    if (cfg.ElveRel_Remove)
                    {
                        if (File.Exists(file_path))
                        {
                            File.Delete(file_path);
                        }
                    }
                }
                
                sw_duration.Stop();
                if (cfg.ElveRel_Debug)
                {
                    logFile.AppendText($"Duracion total proceso -> {sw_duration.ElapsedMilliseconds} ms");                    
                }             
            }
            catch (Exception ex)
            {
                // An empty path means the failure happened before the action was read, so there is
                // no output file to write to.
                if (String.IsNullOrEmpty(file_error_fe))
                {
                    Mensaje(ex.Message);
                }
                else
                {
                    File.WriteAllText(file_error_fe, String.Format(xml_error_template, SecurityElement.Escape(ex.ToString())));
                }
            }
            finally
            {
                // Runs on every exit from the try, the early returns included, so no in-progress
                // marker is left behind.
                if (File.Exists(file_path_tmp))
                {
                    File.Delete(file_path_tmp);
                }
            }

            if (logFile != null)
            {
                logFile.Close();
            }
            // -p anywhere in args keeps the console open until a key is pressed.
            if (GetStopParam(args))
            {
                Console.ReadKey(true);
            }            
        }

        /// <summary>
        /// Any successful ServerAFIPOnline call counts as the service being reachable, whatever it
        /// returns; only a CommunicationException reports it as offline, and other exceptions reach
        /// Main's outer catch.
        /// </summary>
        public static void TestElveRel()
        {
            FacturaClient servicio = new FacturaClient(CreateBasicHttpBinding(), CreateEndPoint(cfg.ElveRel_URL));
            try
            {
                servicio.ServerAFIPOnline();
                Mensaje("Test ElveRel Online OK");
            }
            catch (CommunicationException)
            {
                Mensaje("Test ElveRel Online Offline");
            }
        }

        /// <summary>
        /// Unlike TestElveRel, this uses the returned flag to report the upstream status; a
        /// communication failure is still reported as the service being offline.
        /// </summary>
        public static void TestElveRelAFIP()
        {
            FacturaClient servicio = new FacturaClient(CreateBasicHttpBinding(), CreateEndPoint(cfg.ElveRel_URL));
            try
            {
                if (servicio.ServerAFIPOnline())
                {
                    Mensaje("Test AFIP Online OK");
                }
                else
                {
                    Mensaje("Test AFIP Online Offline");
                }
            }
            catch (CommunicationException)
            {
                Mensaje("Test ElveRel Online Offline");
            }
        }

        /// <summary>
        /// Exact, case-sensitive comparison: "-Help" does not match.
        /// </summary>
        static bool ExistsParam(string[] args, string param)
        {
            return args.Any(p => p == param);
        }

        /// <summary>
        /// Writes every message to the console, and also to the log once Main has opened it.
        /// </summary>
        static void Mensaje(string msj)
        {
            Console.WriteLine(msj);

            if (logFile != null)
            {
                logFile.AppendText(msj);
            }
        }

        static string GetActionParam(string[] args)
        {
            return args.Last();
        }

        /// <summary>
        /// Int64.TryParse with default rules also accepts a leading sign or surrounding whitespace,
        /// so an input like "-1234567890" counts as well. Every rejected input sets cuit to 0.
        /// </summary>
        static bool IsCUIT(string action, out long cuit)
        {            
            if (!String.IsNullOrWhiteSpace(action))
            {
                if (action.Length == 11)
                {
                    if (Int64.TryParse(action, out long id_out))
                    {
                        cuit = id_out;
                        return true;
                    }
                }
            }

            cuit = 0;
            return false;
        }

        /// <summary>
        /// StreamWriter creates or overwrites the file; XmlSerializer writes the public read/write
        /// properties of T.
        /// </summary>
        static void SerializeToXmlFile<T>(T obj, string filePath)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StreamWriter writer = new StreamWriter(filePath))
            {
                serializer.Serialize(writer, obj);
            }
        }

        /// <summary>
        /// Returns the combined path only when its full form lies under the folder. Example: folder
        /// "C:\out" and name "..\x.fe" resolve to "C:\x.fe", which does not start with "C:\out\",
        /// so it throws. The trailing separator stops "C:\out2\..." from matching "C:\out", and a
        /// rooted fileName fails the same test.
        /// </summary>
        static string CombineInsideFolder(string folder, string fileName)
        {
            string combined = Path.Combine(folder, fileName);
            // An empty folder stands for the current directory.
            string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(combined);
            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException($"Nombre de archivo de respuesta fuera de la carpeta de salida -> {fileName}");
            }
            return combined;
        }

        static bool GetStopParam(string[] args)
        {
            foreach (string arg in args)
            {
                if (arg == "-p")
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sent as datos_puesto: machine name, assembly version and processor ID joined with '|'.
        /// </summary>
        static string GetVersionInfo()
        {
            HardwareInfoHelper hardwareInfoHelper = new HardwareInfoHelper(false);
            return String.Join("|", Environment.MachineName, Assembly.GetExecutingAssembly().GetName().Version.ToString(), hardwareInfoHelper.GetCurrentProcessorID());
        }

        /// <summary>
        /// Returns the text before the first sep character: "a@b" gives "a", and a string without
        /// '@' is returned whole.
        /// </summary>
        static string GetOperacionFromParam(string param)
        {
            return param.Split(sep)[0];
        }

        static void ShowInfoConsole()
        {
            // Prints the manual embedded in the assembly under this resource name.
            Console.Write(new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("SysaVik.Manual.Manual.txt")).ReadToEnd());
        }

        static void ShowCfgConsole(FacturaConfig cfg)
        {
            ConsoleManager.VarDump(cfg);
        }

        /// <summary>
        /// Messages and buffers are limited to 819222 bytes, so larger messages are rejected. Send
        /// and receive may each take up to 30 minutes, and the open timeout is read from the config
        /// as whole seconds.
        /// </summary>
        public static BasicHttpBinding CreateBasicHttpBinding()
        {
            return new BasicHttpBinding
            {
                AllowCookies = false,
                OpenTimeout = new TimeSpan(0, 0, cfg.ElveRel_OpenTimeout),
                ReceiveTimeout = new TimeSpan(0, 30, 0),
                SendTimeout = new TimeSpan(0, 30, 0),
                MaxBufferSize = 819222,
                MaxBufferPoolSize = 819222,
                MaxReceivedMessageSize = 819222,
                HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
                ReaderQuotas = { MaxDepth = 32, MaxStringContentLength = 2147483646, MaxArrayLength = 2147483646 },
                UseDefaultWebProxy = false
            };
        }

        public static EndpointAddress CreateEndPoint(string url)
        {
            return new EndpointAddress(url);
        }
    }
}
