using ObviNix.Common.Helpers;
using ObviNix.Exceptions;
using ObviNix.Globalization;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using ObviNix.Common.Log;
using ObviNix.Common.Extensions;

namespace ObviNix.Devices
{
    /// <summary>
    /// Clase abstracta para el manejo de API para dispositivos COM.
    /// </summary>
    public abstract class ComDevice : IDisposable
    {
        #region Delegates
        /// <summary>
        /// Delegado utilizado para el manejo de los eventos de recepcion de data del dispositivo de manera incremental
        /// </summary>
        /// <param name="sender">Dispositivo que envia el mensaje</param>
        /// <param name="e">Parametros del evento</param>
        public delegate void ComDeviceDataReceivedHandler(ComDevice sender, ComDeviceDataReceivedEventArgs e);

        /// <summary>
        /// Delegado utilizado para el manejo de los eventos de recepcion de errores del dispositivo
        /// </summary>
        /// <param name="sender">Dispositivo que envia el mensaje</param>
        /// <param name="e">Parametros del evento</param>
        public delegate void ComDeviceErrorReceivedEventHandler(ComDevice sender, ComDeviceErrorReceivedEventArgs e);

        /// <summary>
        /// Delegado utilizado para manejar el evento de que se finalizo de recibir la data
        /// </summary>
        /// <param name="sender">Objeto que envia el evento</param>
        /// <param name="e">Argumentos del evento</param>
        public delegate void ComDeviceTotalDataReceivedHandler(ComDevice sender, ComDeviceTotalDataReceivedEventArgs e);
        #endregion

        #region Fields
        /// <summary>
        /// The lock object is static, so Write, Open and Close are serialized across every
        /// ComDevice instance, not just within one port. The receive handler takes this lock only
        /// to add to TempBuffer.
        /// </summary>
        private static object lockObject = new object();

        private SerialPort serialPortConnection;
        private List<byte> tempBuffer;

        #endregion

        #region Events

        /// <summary>
        /// Evento que indica se recibio una de los errores definidos en <see cref="ComDeviceErrorEnum" />
        /// </summary>
        public event ComDeviceErrorReceivedEventHandler ErrorReceived;

        /// <summary>
        /// Evento que indica que ya se termino de recibir toda la data esparada por el dispositivo
        /// </summary>
        public event ComDeviceTotalDataReceivedHandler TotalDataReceived;

        /// <summary>
        /// Evento que indica en forma incremental la data recibida por el dispositivo.
        /// Este evento se emite cada vez que se recibe un byte
        /// </summary>
        public event ComDeviceDataReceivedHandler DataReceived;
        #endregion

        #region Properties

        /// <summary>
        /// Indica si se utilizara el port serial
        /// </summary>
        protected abstract bool UseDevice { get; }

        /// <summary>
        /// Indica la velocidad de lectura y escritura en el port COM
        /// </summary>
        protected abstract int BaudRate { get; }

        /// <summary>
        /// Tipo de paridad a utilizar en el port COM
        /// </summary>
        protected abstract Parity Parity { get; }

        /// <summary>
        /// Indica el tipo de Bit de parada para la configuracion del port COM
        /// </summary>
        protected abstract StopBits StopBits { get; }

        /// <summary>
        /// Indica el tipo de Bit de data para la configuracion del port COM
        /// </summary>
        protected abstract int DataBits { get; }

        /// <summary>
        /// Tamaño del buffer de lectura del port COM
        /// </summary>
        protected abstract int ReadBufferSize { get; }

        /// <summary>
        /// Tamaño del buffer de escritura del port COM
        /// </summary>
        protected abstract int WriteBufferSize { get; }

        /// <summary>
        /// Nombre del port al que va intentar establecer la conexion.
        /// Por ejemplo: COM1, COM2, etc
        /// </summary>
        protected abstract string Port { get; }

        /// <summary>
        /// Nombre del dispositivo con el que se esta comunicando.
        /// </summary>
        protected abstract string DeviceName { get; }

        /// <summary>
        /// Indica el tiempo en el que se va esperar por la lectura del dispositivo
        /// </summary>
        protected virtual int? ReadTimeout { get { return null; } }

        /// <summary>
        /// Indica el tiempo en el que se va esperar por la escritura en el dispositivo
        /// </summary>
        protected virtual int? WriteTimeout { get { return null; } }

        /// <summary>
        /// Indica si el port COM envia el Data Terminal Ready (DTR) 
        /// Este parametro de conexión es utilizado por la aplicación al inicializar las comunicaciones que utilizan la señal DTR. 
        /// </summary>
        protected virtual bool DtrEnable { get { return false; } }

        /// <summary>
        /// Indica si para esta configuracion descarta los Null cuando los recibe
        /// </summary>
        protected virtual bool DiscardNull { get { return false; } }

        /// <summary>
        /// Indica si el port COM envia la petición para enviar (RTS)
        /// </summary>
        protected virtual bool RtsEnable { get { return false; } }

        /// <summary>
        /// Indica el protocolo de protocolo de establecimiento de enlace para la transmisión de datos utilizando un búfer en serie.
        /// </summary>
        protected virtual Handshake Handshake { get { return Handshake.None; } }

        /// <summary>
        /// Propiedad que indica si se debe quitar los caracteres en blanco que venga en el mensaje recibido.
        /// </summary>
        protected virtual bool ShouldTrimEndReceivedBytes { get { return true; } }

        /// <summary>
        /// Arreglo temporal de cada byte que recibe de manera incremental
        /// </summary>
        protected virtual List<byte> TempBuffer
        {
            // The list is created on first use, so callers never see null.
            get
            {
                if (tempBuffer == null)
                {
                    tempBuffer = new List<byte>();    
                }
                return tempBuffer;
            }
        }

        /// <summary>
        /// Logitud del mensaje a recibir.
        /// </summary>
        protected int? MessageByteLength { get; set; }

        /// <summary>
        /// Propiedad que contiene la implementacion del objecto para utilizar los port COM
        /// </summary>
        protected SerialPort SerialPortConnection
        {
            get
            {
                // The port is created lazily on first access. It is configured only then, so later
                // changes to the settings properties do not reach an existing port.
                if (serialPortConnection == null)
                {
                    // A null or empty port name throws before any SerialPort is built, and
                    // serialPortConnection stays null.
                    if (string.IsNullOrEmpty(Port))
                    {
                        throw new GenericException("TECHNICAL_ERROR",
                        Labels.NoComPort);
                    }


                    serialPortConnection = new SerialPort(Port);
                    serialPortConnection.BaudRate = BaudRate;
                    serialPortConnection.Parity = Parity;
                    serialPortConnection.StopBits = StopBits;
                    serialPortConnection.DataBits = DataBits;
                    serialPortConnection.ReadBufferSize = ReadBufferSize;
                    serialPortConnection.WriteBufferSize = WriteBufferSize;

                    // When a timeout is null, the SerialPort default is left in place.
                    if (ReadTimeout.HasValue)
                    {
                        serialPortConnection.ReadTimeout = ReadTimeout.Value;
                    }

                    if (WriteTimeout.HasValue)
                    {
                        serialPortConnection.WriteTimeout = WriteTimeout.Value;
                    }

                    serialPortConnection.DtrEnable = DtrEnable;
                    serialPortConnection.DiscardNull = DiscardNull;
                    serialPortConnection.RtsEnable = RtsEnable;
                    serialPortConnection.Handshake = Handshake;

                    // The handlers are attached once, at creation. Dispose detaches them before
                    // dropping the instance.
                    serialPortConnection.DataReceived += SerialPort_DataReceivedHandler;
                    serialPortConnection.ErrorReceived += SerialPort_ErrorReceivedEventHandler;                    
                }
                return serialPortConnection;
            }
        }

        /// <summary>
        /// Propiedad que indica si el dispositivo ya tiene la configuracion de un port
        /// </summary>
        protected bool HasSerialPortConnection { get { return serialPortConnection != null; } }
        #endregion

        #region Public Methods
        public void Dispose()
        {
            try
            {
                // Errors from Close are swallowed so that the handlers are still detached and the
                // port disposed.
                Close();
            }
            catch
            {
            }

            


            // When UseDevice is false, the port is neither closed nor disposed here. Close also
            // returns early in that case.
            if (UseDevice && serialPortConnection != null)
            {
                serialPortConnection.DataReceived -= SerialPort_DataReceivedHandler;
                serialPortConnection.ErrorReceived -= SerialPort_ErrorReceivedEventHandler;
                serialPortConnection.Dispose(); 
                serialPortConnection = null;
            }
        }

        /// <summary>
        /// Escribe una secuencia de bytes en el port COM
        /// </summary>
        /// <param name="bytes">Data a enviar por el port</param>
        /// <param name="offset">parte a inicio la escritura</param>
        /// <param name="length">Cantidad de bytes a escribir</param>
        /// <param name="expectResponse">Indica si se espera alguna respuesta, lo cual lo indentifica para el manejo de su TempBuffer</param>
        /// <param name="clearSerialBuffer">Indica si se debe limpiar la data en el buffer</param>
        public void Write(byte[] bytes, int offset = 0, int? length = null, bool expectResponse = true,
            bool clearSerialBuffer = true)
        {
            // When the device is unused or bytes is null, the call does nothing silently.
            if (!UseDevice || bytes == null)
            {
                return;
            }

            lock (lockObject)
            {
                // A null length means the rest of the array from offset.
                length = length ?? bytes.Length - offset;

                // Expecting a response resets the accumulated data and the expected length, so
                // stale bytes from an earlier message are not merged into the reply.
                if (expectResponse)
                {
                    TempBuffer.Clear();
                    MessageByteLength = null;
                }

                if(clearSerialBuffer)
                {
                    // The buffer is discarded only if the port already exists and is open.
                    // Otherwise nothing is done.
                    ClearBufferOnWrite();
                }

                // The whole array is logged, even when length covers only part of it.
                LogWriteBytes(bytes);

                // Accessing SerialPortConnection creates the port if needed, but does not open it.
                // Writing to a port that was never opened throws.
                SerialPortConnection.Write(bytes, offset, length.Value);
            }
        }

        protected virtual void ClearBufferOnWrite()
        {
            // The serialPortConnection null test comes first so that this check never creates the
            // port as a side effect.
            if (serialPortConnection != null && SerialPortConnection.IsOpen)
            {
                LoggerContainer.Instance.AddLog("ComDevice.DiscardOutBuffer", LogType.General, null, null, null,
                    null, null,
                    string.Empty, string.Empty, 0, LogLevel.Important);

                SerialPortConnection.DiscardOutBuffer();
            }
        }


        /// <summary>
        /// Cierra la conexion del port COM
        /// </summary>
        private void Close()
        {
            if (!UseDevice)
            {
                return;
            }

            lock (lockObject)
            {
                // The port is closed but kept, so Open can reopen it with the same settings.
                if (serialPortConnection != null)
                {
                    AddLogEntry(string.Format(Labels.DeviceComunicationClosed, DeviceName));

                    serialPortConnection.Close();
                }
            }
        }

        /// <summary>
        /// Abre la conexion del puerto COM
        /// </summary>
        public virtual void Open()
        {
            if (!UseDevice)
            {
                return;
            }

            lock (lockObject)
            {
                // Accessing the property here creates and configures the port on the first Open.
                if (!SerialPortConnection.IsOpen)
                {
                    AddLogEntry(string.Format(Labels.DeviceComunicationOpened, DeviceName));

                    try
                    {
                        SerialPortConnection.Open();
                    }
                    catch (Exception ex)
                    {
                        // The original exception is logged before being replaced, because the
                        // thrown GenericException carries only a generic message.
                        LoggerContainer.Instance.AddErrorLog(ex);

                        throw new GenericException("TECHNICAL_ERROR",
                            "No se pudo establecer una conexión con el dispositivo.");
                    }

                }
            }
        }

        /// <summary>
        /// Escribe en le log el mensaje por el port COM.
        /// </summary>
        /// <param name="buffer">Data a escribir en el puerto COM</param>
        protected virtual void LogWriteBytes(byte[] buffer)
        {
            var logLine = new List<string>
            {
                string.Format(Labels.SentBytes, string.Join(",", buffer)),
                string.Format(Labels.SentHex,
                    HexaHelper.GetHexaStringFromBytes(buffer, string.Empty)),
                $"Enviados.ThreadID:{Thread.CurrentThread?.ManagedThreadId}"
            };
            AddLogEntries(logLine);
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Determina, a partir de la data recibida, la longitud del mensaje esperado.
        /// </summary>
        /// <param name="buffer">Data recibida</param>
        protected abstract void SetEndData(byte[] buffer);

        /// <summary>
        /// Manejador de excepciones
        /// </summary>
        /// <param name="ex">Excepcion que ocurrio</param>
        protected virtual void HandleException(Exception ex)
        {
            // Logged rather than rethrown, since a rethrow on the SerialPort event thread would end
            // the process.
            LoggerContainer.Instance.AddErrorLog(ex);
        }

        protected virtual void HandleReadDataException(Exception ex)
        {
            HandleException(ex);
        }

        /// <summary>
        /// Indica si se debe continuar buscando mas data.
        /// </summary>
        /// <param name="buffer">Data recibida</param>
        /// <returns>true si se debe continuar buscando mas data</returns>
        protected virtual bool ShouldContinue(byte[] buffer)
        {
            // TempBuffer is never null, because its getter creates the list, so the "?? 0"
            // fallback is not reached.
            int tempBufferCount = TempBuffer?.Count ?? 0;

            if (MessageByteLength != null)
            {
                // The length check compares the total accumulated bytes, not the latest chunk
                // passed as buffer.
                return tempBufferCount < MessageByteLength.Value;
            }

            // With no known length, the handler keeps accumulating.
            return true;
        }

        /// <summary>
        /// Procesa la data recibida.
        /// </summary>
        protected virtual byte[] HandleTotalDataReceived()
        {
            byte[] result = null;
            // MessageByteLength must be non-null here, or .Value throws. TempBuffer must hold at
            // least that many bytes, or Array.Copy throws. For example, with length 5 and 8
            // buffered bytes, the first 5 are returned and the other 3 are cleared.
            result = new byte[MessageByteLength.Value];
            Array.Copy(TempBuffer.ToArray(), 0, result, 0, result.Length);

            // The length and the accumulated bytes are reset so that the next message starts from
            // empty.
            MessageByteLength = null;
            TempBuffer.Clear();

            return result;
        }

        protected virtual byte[] ProcessReceivedBytes(byte[] buffer)
        {
            return buffer;
        }

        /// <summary>
        /// Dispara el evento <see cref="ComDevice.DataReceived"/>
        /// </summary>
        /// <param name="buffer">Data recibida</param>
        protected void TriggerDataReceivedEvent(byte[] buffer)
        {
            // The handler runs synchronously on the serial event thread, with the untrimmed read
            // buffer.
            if (DataReceived != null)
            {
                DataReceived(this, new ComDeviceDataReceivedEventArgs(buffer));
            }
        }

        /// <summary>
        /// Dispara el evento <see cref="TotalDataReceived"/>
        /// </summary>
        /// <param name="buffer">Data recibida</param>
        protected void TriggerTotalDataReceivedEvent(byte[] buffer)
        {
            if (TotalDataReceived != null)
            {
                var args = CreateTotalDataReceivedEventArgs(buffer);
                TotalDataReceived(this, args);
            }
        }

        protected virtual ComDeviceTotalDataReceivedEventArgs CreateTotalDataReceivedEventArgs(byte[] buffer)
        {
            return new ComDeviceTotalDataReceivedEventArgs(buffer);
        }

        /// <summary>
        /// Dispara el evento <see cref="ErrorReceived"/>
        /// </summary>
        /// <param name="error">Error ocurrido</param>
        protected void TriggerErrorReceivedEvent(ComDeviceErrorEnum error)
        {
            if (ErrorReceived != null)
            {
                ErrorReceived(this, new ComDeviceErrorReceivedEventArgs(error));
            }
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Evento se produce cuado se recibe alguna data por el port serial
        /// </summary>
        /// <param name="sender">Port que envia el evento</param>
        /// <param name="e">Contiene los argumentos del evento creado</param>
        private void SerialPort_DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Reads up to ReadBufferSize bytes and keeps only as many as Read returns. For
                // example, with ReadBufferSize 4096 and 7 bytes pending, buffer holds the 7 data
                // bytes, and both the log and DataReceived see those.
                var buffer = new byte[SerialPortConnection.ReadBufferSize];
                Array.Resize(ref buffer, SerialPortConnection.Read(buffer, 0, buffer.Length));

                var hexaString = HexaHelper.GetHexaStringFromBytes(buffer, string.Empty);

                var logLine = new List<string>
                {
                    string.Format(Labels.ReceivedBytes, string.Join(",", buffer)),
                    string.Format(Labels.ReceivedHex, hexaString),
                    $"Recibidos.ThreadID:{Thread.CurrentThread?.ManagedThreadId}"
                };

                AddLogEntries(logLine);

                TriggerDataReceivedEvent(buffer);

                var processedBytes = ProcessReceivedBytes(buffer);

                // Trailing 0x00 bytes are stripped here. A device whose payload really ends in 0x00
                // bytes has to override ShouldTrimEndReceivedBytes to false.
                if (ShouldTrimEndReceivedBytes) //En algun device necesito recibr los byte en 0 
                {
                    processedBytes = processedBytes.TrimEnd(0);
                }
                
                #region Add new bytes to Temp Buffer

                // Bytes build up across several DataReceived callbacks until ShouldContinue
                // reports the message complete. TempBuffer is emptied only by Write with
                // expectResponse, or by HandleTotalDataReceived.
                lock (lockObject)
                {
                    TempBuffer.AddRange(processedBytes);
                }
                #endregion
                
                #region Esperar mas bytes

                // A veces no llega con la primera ni con la segunda llamada a esta funcion. Hay q esperar para ver si llegan el resto de bytes
                SetEndData(processedBytes);

                // SetEndData runs before this check so that MessageByteLength can be set from the
                // bytes gathered so far. While it stays null, the default ShouldContinue keeps
                // waiting forever.
                if (ShouldContinue(processedBytes))
                {
                    return;
                }

                #endregion

                // This point is reached only once TempBuffer.Count >= MessageByteLength under the
                // default ShouldContinue. Bytes beyond that length are dropped by
                // HandleTotalDataReceived.
                TriggerTotalDataReceivedEvent(HandleTotalDataReceived());
                // The input buffer is discarded after the event fires. Any bytes that arrived in
                // the meantime are lost rather than starting the next message.
                ClearBufferOnTotalReceived();
            }
            catch (Exception ex)
            {
                // Exceptions are routed here because they would otherwise surface on the
                // SerialPort event thread. The default HandleException logs them.
                HandleReadDataException(ex);
            }
        }

        /// <summary>
        /// Este metodo sirve para reiniciar el buffer de entrada del dispositivo. 
        /// Cuando se llega a tener todo el mensaje, y el mensaje es muy largo en lugar de estar chequenado el mensae en el hilo en el que se recibe el mensaje lo que se hace es reiniciar el buffer de entrada.
        /// Con esto logramos que el dispositivo quede listo para poder recibir otro mensaje.
        /// </summary>
        protected virtual void ClearBufferOnTotalReceived()
        {
            // The field is tested first so that the port is not created lazily here.
            if (serialPortConnection != null && SerialPortConnection.IsOpen)
            {
                LoggerContainer.Instance.AddLog("ComDevice.DiscardInBuffer", LogType.General, null, null, null,
                    null, null,
                    string.Empty, string.Empty, 0, LogLevel.Important);
                
                SerialPortConnection.DiscardInBuffer();
            }
        }

        /// <summary>
        /// Evento se produce cuado se recibe un error por el port serial
        /// </summary>
        /// <param name="sender">Port que envia el evento</param>
        /// <param name="e">Contiene los argumentos del evento creado</param>
        private void SerialPort_ErrorReceivedEventHandler(object sender, SerialErrorReceivedEventArgs e)
        {
            // The cast relies on ComDeviceErrorEnum sharing numeric values with SerialError.
            var error = (ComDeviceErrorEnum)e.EventType;
            AddLogEntry(string.Format(Labels.ErrorDoubleDots, error.ToString()));

            if (ErrorReceived != null)
            {
                ErrorReceived(this, new ComDeviceErrorReceivedEventArgs(error));
            }
        }
        #endregion

        #region Log

        protected void AddLogEntries(List<string> logLines, LogLevel logLevel = LogLevel.Important)
        {
            LoggerContainer.Instance.AddLog(string.Join(Environment.NewLine, logLines),
                LogType.General,
                null,
                null,
                null,
                null,
                null,
                string.Empty,
                string.Empty, 0,
                logLevel);

        }

        protected void AddLogEntry(string strToLog)
        {
            var logLine = new List<string>
            {   
                strToLog
            };
            AddLogEntries(logLine);
        }
        #endregion
    }

    #region Class ComDeviceDataReceivedEventArgs
    /// <summary>
    /// Parametro del evento <see cref="ComDevice.DataReceived"/>
    /// </summary>
    public class ComDeviceDataReceivedEventArgs
    {
        /// <summary>
        /// Data recibida
        /// </summary>
        public byte[] Bytes { get; private set; }

        public ComDeviceDataReceivedEventArgs(byte[] bytes)
        {
            Bytes = bytes;
        }
    }
    #endregion

    #region Class ComDeviceTotalDataReceivedEventArgs
    /// <summary>
    /// Parametro del evento <see cref="ComDevice.TotalDataReceived"/>
    /// </summary>
    public class ComDeviceTotalDataReceivedEventArgs
    {
        /// <summary>
        /// Data recibida
        /// </summary>
        public byte[] Bytes { get; private set; }

        public ComDeviceTotalDataReceivedEventArgs(byte[] bytes)
        {
            Bytes = bytes;
        }
    }
    #endregion

    #region Class ComDeviceErrorReceivedEventArgs
    /// <summary>
    /// Parametro del evento <see cref="ComDevice.ErrorReceived"/>
    /// </summary>
    public class ComDeviceErrorReceivedEventArgs
    {
        /// <summary>
        /// Error recibido
        /// </summary>
        public ComDeviceErrorEnum Error { get; private set; }

        public ComDeviceErrorReceivedEventArgs(ComDeviceErrorEnum error)
        {
            Error = error;
        }
    }
    #endregion

    /// <summary>
    /// The values match System.IO.Ports.SerialError, which lets the error handler cast between the
    /// two.
    /// </summary>
    public enum ComDeviceErrorEnum
    {
        RXOver = 1,
        Overrun = 2,
        RXParity = 4,
        Frame = 8,
        TXFull = 256,
    }
}
