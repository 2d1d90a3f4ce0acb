using System;
using System.Net;

namespace CysaVex.SedeElectronica.Comun
{
    public class IPv4
    {
        #region Attributes

        protected IPAddress _Address;
        protected IPAddress _NetworkAddress;
        protected IPAddress _Mask;
        protected int _MaskBitLength;

        #endregion

        /// <summary>
        /// Without "/", the text is a single host: prefix 32 and network equal to the address. More
        /// than one "/" gives false.
        /// </summary>
        public static bool TryParse(string txt, out IPv4 ip)
        {
            ip = null;
            IPAddress address, network, mask;
            int maskBitLength;
            string[] parte = txt.Split('/');
            if (parte.Length > 2)
                return false;
            if (!IPAddress.TryParse(parte[0], out address))
                return false;
            if (parte.Length == 1)
            {
                maskBitLength = 32;
                mask = CreateMaskByBitLength(maskBitLength);
                network = address;
            }
            else
            {
                // The mask part's dot count picks its form: one piece is a prefix from 0 to 32,
                // four pieces a dotted mask, and any other count, such as "/255.255", is rejected.
                int partesMascara = parte[1].Split('.').Length;
                if (partesMascara == 1)
                {
                    // Es prefijo de máscara separado por "/"
                    if (!int.TryParse(parte[1], out maskBitLength))
                        return false;
                    if (maskBitLength < 0 || maskBitLength > 32)
                        return false;
                    mask = CreateMaskByBitLength(maskBitLength);
                }
                else if (partesMascara == 4)
                {
                    // Está en notación decimal 255.255.255.0 separado por "/"
                    if (!IPAddress.TryParse(parte[1], out mask))
                        return false;
                    maskBitLength = CreateBitLengthByMask(mask);
                }
                else
                    return false;
                network = SGetNetworkAddress(address, mask);
            }
            ip = new IPv4(address, network, mask, maskBitLength);
            return true;
        }

        /// <summary>
        /// Uses the given prefix to build the mask and network; a prefix outside 0..32 throws
        /// ArgumentException from CreateMaskByBitLength.
        /// </summary>
        public static IPv4 CreateFromIPAddress(IPAddress address, int maskBitLength)
        {
            IPAddress mask = CreateMaskByBitLength(maskBitLength);
            IPAddress network = SGetNetworkAddress(address, mask);
            return new IPv4(address, network, mask, maskBitLength);
        }

        private IPv4(IPAddress address, IPAddress networkAdress, IPAddress mask, int maskBitLength)
        {
            _Address = address;
            _NetworkAddress = networkAdress;
            _Mask = mask;
            _MaskBitLength = maskBitLength;
        }

        #region Accesors

        public IPAddress Address
        {
            get
            {
                return _Address;
            }
        }

        public IPAddress NetworkAddress
        {
            get
            {
                return _NetworkAddress;
            }
        }

        public IPAddress Mask
        {
            get
            {
                return _Mask;
            }
        }

        public int MaskBitLength
        {
            get
            {
                return _MaskBitLength;
            }
        }

        #endregion

        public bool Contains(IPv4 ip2)
        {
            return (_MaskBitLength <= ip2.MaskBitLength) && _NetworkAddress.Equals(ip2.GetNetworkAddress(_Mask));
        }

        public IPAddress GetNetworkAddress(IPAddress mask)
        {
            return SGetNetworkAddress(_Address, mask);
        }

        #region Statics
        /// <summary>
        /// Byte-by-byte AND of address and mask; the lengths must match, so an IPv6 address with a
        /// four-byte mask throws ArgumentException.
        /// </summary>
        public static IPAddress SGetNetworkAddress(IPAddress address, IPAddress mask)
        {
            byte[] addressBytes = address.GetAddressBytes();
            byte[] maskBytes = mask.GetAddressBytes();
            if (addressBytes.Length != maskBytes.Length)
                throw new ArgumentException("Lengths of IP address and subnet mask do not match.");

            byte[] networkAddress = new byte[addressBytes.Length];
            for (int i = 0; i <= networkAddress.Length - 1; i++)
            {
                networkAddress[i] = Convert.ToByte((addressBytes[i] & maskBytes[i]));
            }
            return new IPAddress(networkAddress);
        }

        /// <summary>
        /// Adds 8 for each 255 byte and stops at the first other byte; for a partial byte, it
        /// counts the leading ones of its binary text. For example, 240 becomes "11110000", which
        /// splits to "1111", giving 4.
        /// </summary>
        private static int CreateBitLengthByMask(IPAddress mask)
        {
            byte[] maskBytes = mask.GetAddressBytes();
            int maskBitLength = 0;
            for (int i = 0; i <= maskBytes.Length - 1; i++)
            {
                if (maskBytes[i] == Convert.ToByte(255))
                    maskBitLength += 8;
                else
                {
                    if (maskBytes[i] == Convert.ToByte(0))
                    {
                        break;
                    }
                    else
                        maskBitLength += Convert.ToString(maskBytes[i], 2).Split('0')[0].Length;
                    break;
                }
            }
            return maskBitLength;
        }

        /// <summary>
        /// For 20: bytes 0 and 1 end at bits 8 and 16, both within 20, so they are 255; byte 2
        /// starts at bit 16, so it gets 4 ones, "11110000" = 240; byte 3 starts at bit 24, past 20,
        /// so it is 0; the result is 255.255.240.0.
        /// </summary>
        private static System.Net.IPAddress CreateMaskByBitLength(int netPartLength)
        {
            if (netPartLength < 0 || netPartLength > 32)
                throw new ArgumentException();
            byte[] maskAddress = new byte[4];
            for (int i = 0; i <= 3; i++)
            {
                if ((i * 8) + 8 <= netPartLength)
                    maskAddress[i] = Convert.ToByte(255);
                else if ((i * 8) > netPartLength)
                    maskAddress[i] = Convert.ToByte(0);
                else
                {
                    int subnetPart = netPartLength - (i * 8);
                    string maskBits = string.Empty.PadLeft(subnetPart, '1').PadRight(8, '0');
                    maskAddress[i] = Convert.ToByte(maskBits, 2);
                }
            }
            return new IPAddress(maskAddress);
        }
        #endregion

        public override string ToString()
        {
            return _Address.ToString() + "/" + _MaskBitLength.ToString();
        }

    }
}
