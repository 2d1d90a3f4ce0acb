/*
 * Carries the result of a biometric signature for serialization: signer identity, raw biometric
 * data, a PNG image of the signature and two free text values. The XML serializer writes the byte
 * arrays as base64 text. The document code is kept in one field shared by two property names, and
 * every other property stores and returns its value unchanged.
 */
using System;

namespace CysaVex.BioFirma.Libreria
{
    public class OutputClienteBioFirmaGenerico
    {
        public OutputClienteBioFirmaGenerico()
        {
        }

        /// <summary>
        /// Defaults to Nif, value 0, when it is never set.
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
        /// With DataType base64Binary, the XML serializer writes the whole array as one base64 text
        /// element rather than one element per byte.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] DatosFirmaBiometrica
        {
            get
            {
                return this.datosFirmaBiometricaField;
            }
            set
            {
                this.datosFirmaBiometricaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] ImagenFirmaPNG
        {
            get
            {
                return this.imagenFirmaPNGField;
            }
            set
            {
                this.imagenFirmaPNGField = value;
            }
        }

        /// <summary>
        /// Shares nIFField with CodigoDocumentoIdentidad, so both return the last non-blank value
        /// given to either one. Null, empty or whitespace assignments are dropped and leave the
        /// earlier value in place.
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

        /// <summary>
        /// Who and Huella are plain strings, and no format is enforced on them here.
        /// </summary>
        public string Who
        {
            get
            {
                return this.whoField;
            }
            set
            {
                this.whoField = value;
            }
        }

        public string Huella
        {
            get
            {
                return this.huellaField;
            }
            set
            {
                this.huellaField = value;
            }
        }

        #region Atributos privados
        /// <summary>
        /// The array is not copied on set or get, so callers share the same array instance with
        /// this object.
        /// </summary>
        private byte[] datosFirmaBiometricaField;

        private byte[] imagenFirmaPNGField;

        private string nIFField;

        private string nombreField;

        private string apellido1Field;

        private string apellido2Field;

        private string whoField;

        private string huellaField;
        #endregion
    }

}
