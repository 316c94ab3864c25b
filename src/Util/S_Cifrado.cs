using System;
using System.Security.Cryptography;
using System.Text;

namespace Util
{
    /// <summary>
    /// Decrypts the certificate password as it is stored: Base64 of a 16-byte IV followed by the
    /// AES-CBC ciphertext of the UTF-8 password, under the key held here.
    /// </summary>
    public class S_Cifrado
    {
        internal static readonly byte[] Clave =
        {
            163, 30, 186, 195, 35, 47, 46, 243, 122, 38, 165, 8, 223, 59, 209, 35,
            250, 82, 188, 24, 139, 173, 43, 149, 75, 252, 204, 191, 150, 233, 71, 52
        };

        public string Desencriptar(string textoCifrado)
        {
            if (textoCifrado == string.Empty)
                return string.Empty;
            try
            {
                byte[] datos = Convert.FromBase64String(textoCifrado);
                byte[] iv = new byte[16];
                Array.Copy(datos, iv, iv.Length);
                using (Aes aes = Aes.Create())
                using (ICryptoTransform descifrador = aes.CreateDecryptor(Clave, iv))
                    return Encoding.UTF8.GetString(descifrador.TransformFinalBlock(datos, iv.Length, datos.Length - iv.Length));
            }
            catch
            {
                throw new Exception("La contraseña guardada no se pudo descifrar.");
            }
        }
    }
}
