/*
 * Holds the identity of a signer: document type, document code, and a name with two surnames. The
 * code is stored once and reached through two property names, while the name parts are plain
 * stored values with no checks.
 */
using System;

namespace CysaVex.BioFirma.Libreria
{
    public class CWhoGenerico
    {
        public CWhoGenerico()
        {
        }
        /// <summary>
        /// Defaults to Nif, the enum member with value 0, until it is assigned.
        /// </summary>
        private NewWsClienteBioFirma.TipoDocumentoIdentidadEnum _TipoDocumentoIdentidad;

        public NewWsClienteBioFirma.TipoDocumentoIdentidadEnum TipoDocumentoIdentidad
        {
            get
            {
                return this._TipoDocumentoIdentidad;
            }
            set
            {
                this._TipoDocumentoIdentidad = value;
            }
        }

        /// <summary>
        /// Setting NIF also changes CodigoDocumentoIdentidad, because both read and write nIFField.
        /// A null, empty or whitespace value is ignored, so once the code is set it cannot be
        /// cleared through either property.
        /// </summary>
        public string NIF
        {
            get
            {
                return this.nIFField;
            }
            set
            {
                if (!System.String.IsNullOrWhiteSpace(value))
                {
                    this.nIFField = value;
                }
            }
        }

        public string CodigoDocumentoIdentidad
        {
            get
            {
                return this.nIFField;
            }
            set
            {
                if (!System.String.IsNullOrWhiteSpace(value))
                {
                    this.nIFField = value;
                }
            }
        }

        public string Nombre
        {
            get
            {
                return this.nombreField;
            }
            set
            {
                this.nombreField = value;
            }
        }

        public string Apellido1
        {
            get
            {
                return this.apellido1Field;
            }
            set
            {
                this.apellido1Field = value;
            }
        }

        public string Apellido2
        {
            get
            {
                return this.apellido2Field;
            }
            set
            {
                this.apellido2Field = value;
            }
        }

        #region Atributos privados

        /// <summary>
        /// This is the only store for the document code, and it stays null until a non-blank value
        /// is assigned.
        /// </summary>
        private string nIFField;

        private string nombreField;

        private string apellido1Field;

        private string apellido2Field;
        #endregion
    }
}
