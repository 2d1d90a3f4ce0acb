// Stand-in for Yort.Ntp (NTP client): one SNTP request over UDP to the named server; the answer or the error comes back as an event.
using System;
using System.Net.Sockets;
using System.Threading;

namespace Yort.Ntp
{
    public class NtpTimeReceivedEventArgs : EventArgs
    {
        public NtpTimeReceivedEventArgs(DateTime currentTime) { CurrentTime = currentTime; }
        /// <summary>Hora del servidor, en UTC.</summary>
        public DateTime CurrentTime { get; }
    }

    public class NtpNetworkErrorEventArgs : EventArgs
    {
        public NtpNetworkErrorEventArgs(Exception exception) { Exception = exception; }
        public Exception Exception { get; }
    }

    public class NtpClient
    {
        private readonly string _Servidor;

        public NtpClient(string serverAddress) { _Servidor = serverAddress; }

        public event EventHandler<NtpTimeReceivedEventArgs> TimeReceived;
        public event EventHandler<NtpNetworkErrorEventArgs> ErrorOccurred;

        /// <summary>Pide la hora en segundo plano; responde con TimeReceived o ErrorOccurred.</summary>
        public void BeginRequestTime()
        {
            new Thread(() =>
            {
                DateTime hora;
                try
                {
                    using (var udp = new UdpClient())
                    {
                        udp.Client.ReceiveTimeout = 5000;
                        udp.Connect(_Servidor, 123);
                        var peticion = new byte[48];
                        peticion[0] = 0x1B; // LI 0, versión 3, modo cliente
                        udp.Send(peticion, peticion.Length);
                        System.Net.IPEndPoint remoto = null;
                        var respuesta = udp.Receive(ref remoto);
                        // Transmit timestamp: segundos y fracción desde 1900, big-endian, en los bytes 40-47.
                        ulong segundos = ((ulong)respuesta[40] << 24) | ((ulong)respuesta[41] << 16) | ((ulong)respuesta[42] << 8) | respuesta[43];
                        ulong fraccion = ((ulong)respuesta[44] << 24) | ((ulong)respuesta[45] << 16) | ((ulong)respuesta[46] << 8) | respuesta[47];
                        hora = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(segundos).AddMilliseconds(fraccion * 1000.0 / 0x100000000L);
                    }
                }
                catch (Exception ex)
                {
                    ErrorOccurred?.Invoke(this, new NtpNetworkErrorEventArgs(ex));
                    return;
                }
                TimeReceived?.Invoke(this, new NtpTimeReceivedEventArgs(hora));
            }) { IsBackground = true }.Start();
        }
    }
}
