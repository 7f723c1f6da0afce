// Stand-in for System.IO.Ports.SerialPort, compiled only into builds made elsewhere than on
// Windows (see src/NanoCamReader.csproj). Mono's own SerialPort cannot carry FotoExpress: it
// throws NotImplementedException for ParityReplace and ReceivedBytesThreshold, never raises
// DataReceived and cannot open a pseudo-terminal. Declared in System.IO.Ports, this type is
// taken over System.dll's one (warning CS0436). It holds only the members FotoExpress calls;
// the ports it lists are those a device stand-in (stubs/DeviceStandIn.cs) is plugged into.
using System.Collections.Generic;
using System.Threading;

namespace System.IO.Ports
{
    public delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    public class SerialDataReceivedEventArgs : EventArgs
    {
        public SerialDataReceivedEventArgs(SerialData eventType)
        {
            EventType = eventType;
        }

        public SerialData EventType { get; private set; }
    }

    // What is plugged into a port: it takes the bytes the host writes and answers through
    // SerialPort.Deliver.
    public interface ISerialDevice
    {
        void Receive(SerialPort port, byte[] data);
    }

    public class SerialPort
    {
        private static readonly Dictionary<string, ISerialDevice> plugged = new Dictionary<string, ISerialDevice>();
        private static readonly Dictionary<string, SerialPort> opened = new Dictionary<string, SerialPort>();

        private readonly Queue<byte> input = new Queue<byte>();
        private ISerialDevice device;
        private bool arrived;
        private int generation;

        static SerialPort()
        {
            Stubs.DeviceStandIn.PlugInDefault();
        }

        /// <summary>
        /// These properties start at zero here, whereas the real class starts with 9600 baud, 8
        /// data bits and 63 for ParityReplace.
        /// </summary>
        public int BaudRate { get; set; }
        public int DataBits { get; set; }
        public Parity Parity { get; set; }
        public byte ParityReplace { get; set; }
        /// <summary>
        /// ReceivedBytesThreshold is only stored here: DataReceived is raised after any delivery,
        /// however few bytes it holds, unlike the real port, which waits for that many bytes.
        /// </summary>
        public int ReceivedBytesThreshold { get; set; }
        public string PortName { get; set; }
        public bool IsOpen { get; private set; }

        public event SerialDataReceivedEventHandler DataReceived;

        /// <summary>
        /// Gives the names of ports with a device plugged in, not the machine's serial ports.
        /// </summary>
        public static string[] GetPortNames()
        {
            lock (plugged)
            {
                string[] names = new string[plugged.Count];
                plugged.Keys.CopyTo(names, 0);
                return names;
            }
        }

        // A device is plugged into the port of that name; the cable of a port held open stays
        // dead until the host opens it again.
        public static void PlugIn(string portName, ISerialDevice device)
        {
            lock (plugged)
                plugged[portName] = device;
        }

        public static void Unplug(string portName)
        {
            lock (plugged)
            {
                plugged.Remove(portName);
                SerialPort port;
                if (opened.TryGetValue(portName, out port))
                    lock (port.input)
                        port.device = null;
            }
        }

        public void Open()
        {
            lock (plugged)
            {
                if (IsOpen)
                    throw new InvalidOperationException("The port is already open.");
                if (PortName == null || !plugged.ContainsKey(PortName))
                    throw new IOException("The port '" + PortName + "' does not exist.");
                if (opened.ContainsKey(PortName))
                    throw new UnauthorizedAccessException("Access to the port '" + PortName + "' is denied.");
                opened[PortName] = this;
                lock (input)
                {
                    input.Clear();
                    arrived = false;
                    device = plugged[PortName];
                    IsOpen = true;
                    int own = ++generation;
                    Thread t = new Thread(() => EventLoop(own));
                    t.IsBackground = true;
                    t.Start();
                }
            }
        }

        public void Close()
        {
            lock (plugged)
            {
                if (!IsOpen)
                    return;
                opened.Remove(PortName);
                lock (input)
                {
                    IsOpen = false;
                    device = null;
                    input.Clear();
                    arrived = false;
                    generation++;
                    Monitor.PulseAll(input);
                }
            }
        }

        public int BytesToRead
        {
            get
            {
                lock (input)
                {
                    if (!IsOpen)
                        throw new InvalidOperationException("The port is closed.");
                    return input.Count;
                }
            }
        }

        /// <summary>
        /// Returns 0 at once when nothing is queued and checks no arguments, whereas the real Read
        /// blocks until a byte arrives or ReadTimeout passes.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            lock (input)
            {
                if (!IsOpen)
                    throw new InvalidOperationException("The port is closed.");
                int n = 0;
                while (n < count && input.Count > 0)
                    buffer[offset + n++] = input.Dequeue();
                return n;
            }
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            ISerialDevice target;
            lock (input)
            {
                if (!IsOpen)
                    throw new InvalidOperationException("The port is closed.");
                target = device;
            }
            if (target == null)
                return;
            byte[] data = new byte[count];
            Array.Copy(buffer, offset, data, 0, count);
            target.Receive(this, data);
        }

        // The device's bytes reach the host; DataReceived is raised from the port's own thread.
        public void Deliver(ISerialDevice from, byte[] data)
        {
            lock (input)
            {
                if (!IsOpen || device != from)
                    return;
                foreach (byte b in data)
                    input.Enqueue(b);
                arrived = true;
                Monitor.PulseAll(input);
            }
        }

        private void EventLoop(int own)
        {
            while (true)
            {
                lock (input)
                {
                    while (own == generation && !arrived)
                        Monitor.Wait(input);
                    if (own != generation)
                        return;
                    arrived = false;
                    if (input.Count == 0)
                        continue;
                }
                SerialDataReceivedEventHandler handler = DataReceived;
                if (handler != null)
                    handler(this, new SerialDataReceivedEventArgs(SerialData.Chars));
            }
        }
    }
}
