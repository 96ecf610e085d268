/*
 * Gzip-compresses and decompresses whole byte arrays in memory, and DescomprimirByteArray restores
 * the bytes that Comprimir produced.
 */
using System.IO;
using System.IO.Compression;

namespace ZALTADEXConfig.Operations
{
    public static class ZipHelper
    {
        public static byte[] Comprimir(byte[] datos, bool optimo)
        {
            using (MemoryStream salida = new MemoryStream())
            {
                // optimo chooses Optimal, which gives smaller but slower output, over Fastest.
                using (GZipStream zip = new GZipStream(salida, optimo ? CompressionLevel.Optimal : CompressionLevel.Fastest))
                {
                    zip.Write(datos, 0, datos.Length);
                }
                // This runs after the GZipStream is disposed, because disposal writes the final
                // block and the gzip footer, and ToArray still works on the closed MemoryStream.
                return salida.ToArray();
            }
        }

        public static byte[] DescomprimirByteArray(byte[] datos)
        {
            // datos must be complete gzip data, otherwise reading throws.
            using (GZipStream zip = new GZipStream(new MemoryStream(datos), CompressionMode.Decompress))
            using (MemoryStream salida = new MemoryStream())
            {
                zip.CopyTo(salida);
                return salida.ToArray();
            }
        }
    }
}
