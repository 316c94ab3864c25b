using System;
using System.Windows.Forms;

namespace Util
{
    /// <summary>
    /// Exception whose Message is the Spanish text the screen shows to the user. Tipo keeps the
    /// kind of message ("E" for an error).
    /// </summary>
    public class S_Excepcion : Exception
    {
        public string Tipo { get; }

        public S_Excepcion() { }

        public S_Excepcion(string tipo, string mensaje) : base(mensaje)
        {
            Tipo = tipo;
        }

        /// <summary>
        /// Shows a modal Yes/No question with titulo as its caption and returns the answer.
        /// </summary>
        public DialogResult Pregunta(string mensaje, string titulo)
        {
            return MessageBox.Show(mensaje, titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
