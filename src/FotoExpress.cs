/*
 * Talks to a camera device over a serial port and keeps a local copy of its state. A 50 ms timer
 * scans the available ports until one opens, then polls it with a device-info request and sends
 * queued commands one at a time. Each outgoing command takes its type from its first byte and gets
 * a checksum in its last byte, and it starts a reply timeout whose length depends on the type. The
 * serial receive handler reads the reply according to `_currentCommandType`, fills fields such as
 * versions, settings, the SD-card file table, file parts and JPEG photos, and raises events. Only
 * one command is ever in flight: the head of `_commandList` moves from New to Sended and then to
 * Completed, or back to New so it is resent. SetProg mode replaces the queue with firmware blocks
 * and drives the upload from single-byte replies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.IO;
using System.Threading;
using System.Timers;

namespace NanoCamReader
{
    /// <summary>
    /// One instance owns one SerialPort and two timers, all started by the constructor. Both timer
    /// callbacks and the serial receive callback run on thread-pool threads, so they can overlap.
    /// Most edits to `_commandList` take its lock.
    /// </summary>
    public class FotoExpress
    {
        /// <summary>
        /// Values sit in bits 0–1 of settings byte 1, which the GetSettings branch of
        /// AnalyzeResponse extracts with mask 0b00000011.
        /// </summary>
        public enum TQulityCam
        {
            Bad = 0x00,
            Better = 0x01,
            Good = 0x02,
            Fine = 0x03
        }

        /// <summary>
        /// Bit 2 of settings byte 1.
        /// </summary>
        public enum TColorCam
        {
            BlackWhite = 0x00,
            Color = 0x04
        }

        /// <summary>
        /// Bits 3–4 of settings byte 1. The masked values 0x10 and 0x18 have no name here, but the
        /// cast still produces them.
        /// </summary>
        public enum TFrameSize
        {
            S320x240 = 0x00,
            S640x480 = 0x08,
        }

        /// <summary>
        /// Bits 5–7 of settings byte 1. Only four of the eight possible masked values are named.
        /// </summary>
        public enum TLabelTime
        {
            None = 0x00,
            CornerLT = 0x20,
            CornerRT = 0x60,
            CornerLB = 0xa0,
            CornerRB = 0xe0,
        }

        /// <summary>
        /// Low nibble of settings byte 5, so any count from 0 to 15 can be represented.
        /// </summary>
        public enum TCountPhotoAfterAlarm
        {
            Thing0 = 0x00,
            Thing1 = 0x01,
            Thing2 = 0x02,
            Thing3 = 0x03,
            Thing4 = 0x04,
            Thing5 = 0x05,
            Thing6 = 0x06,
            Thing7 = 0x07,
            Thing8 = 0x08,
            Thing9 = 0x09,
            Thing10 = 0x0a,
            Thing11 = 0x0b,
            Thing12 = 0x0c,
            Thing13 = 0x0d,
            Thing14 = 0x0e,
            Thing15 = 0x0f,
        }

        /// <summary>
        /// Bit 4 of settings byte 5.
        /// </summary>
        public enum TSavingBattery
        {
            None = 0x00,
            Yes = 0x10,
        }

        /// <summary>
        /// Bit 5 of settings byte 5.
        /// </summary>
        public enum TAlarmSoundOff
        {
            None = 0x00,
            Yes = 0x20,
        }

        /// <summary>
        /// Bit 6 of settings byte 5.
        /// </summary>
        public enum TRecordingCycle
        {
            None = 0x00,
            Yes = 0x40,
        }

        /// <summary>
        /// Bit 7 of settings byte 5.
        /// </summary>
        public enum TMode
        {
            Normal = 0x00,
            VerificationDetectionZone = 0x80,
        }

        /// <summary>
        /// Low nibble of settings byte 6. The nibble values 0 and 13–15 have no name but still
        /// survive the cast.
        /// </summary>
        public enum TLogRetentionTime
        {
            Month1 = 0x01,
            Month2 = 0x02,
            Month3 = 0x03,
            Month4 = 0x04,
            Month5 = 0x05,
            Month6 = 0x06,
            Month7 = 0x07,
            Month8 = 0x08,
            Month9 = 0x09,
            Month10 = 0x0a,
            Month11 = 0x0b,
            Month12 = 0x0c,
        }

        /// <summary>
        /// Top two bits of settings byte 7. The lower six bits of that byte become TestPeriod.
        /// </summary>
        public enum TUnitTestPeriod
        {
            Minutes = 0x00,
            Hours = 0x40,
            Day = 0x80,
            Off = 0xC0,
        }

        public delegate void DConnect(object source);
        /// <summary>
        /// Carries the raw reply bytes together with the command type they answer.
        /// </summary>
        public delegate void DDataReceived(object source, byte[] e, TypeCommand t);
        public delegate void DDisconnect(object source);
        public delegate void DFileDescriptionReceived(object source, int index);
        /// <summary>
        /// The byte array is null when the device reports the file as not found. The name is empty
        /// for a photo taken by the camera.
        /// </summary>
        public delegate void DFileReceived(object source, byte[] e, string name);
        /// <summary>
        /// If a handler sets the out flag to true, the timeout path starts the firmware upload from
        /// the three public firmware arrays.
        /// </summary>
        public delegate void DNotResetForSetProg(object source, out bool Cansel);

        /// <summary>
        /// Opened and closed only by the timer tick, the timeout handler and the reset reply;
        /// `usb.IsOpen` decides which branch the tick takes.
        /// </summary>
        private SerialPort usb;
        /// <summary>
        /// One-shot reply timer; SetTimeOutInterval changes its interval before each send. When it
        /// fires, the port is closed and a new scan begins.
        /// </summary>
        private System.Timers.Timer _timeOut;
        /// <summary>
        /// Auto-reset every 50 ms, so the 20-tick counters give roughly one second between port
        /// attempts and keep-alive requests.
        /// </summary>
        private System.Timers.Timer _tmrSend;
        /// <summary>
        /// While true, the tick returns at once. The receive path sets it when it chains file
        /// requests itself, and the upload setup sets it while it rebuilds the queue.
        /// </summary>
        private bool tmrSendBreak;
        /// <summary>
        /// Recreated empty on every send. Only the photo reply appends to it, because that reply
        /// arrives in several receive events.
        /// </summary>
        private MemoryStream _ms;
        private string _verHW;
        private string _verSW;
        private string _verSW1;
        private string _verSW2;
        private string _verSW3;
        private uint _serNum;
        private StatusClock _statusClock;
        private DateTime _timeDevice;
        private ClSdCard _sdCard;
        private string[] _ports;
        /// <summary>
        /// Position in `_ports` of the port being tried. -1 makes the next tick enumerate the ports
        /// again.
        /// </summary>
        private int _indexPort;
        /// <summary>
        /// Pending commands. The head is the one sent or about to be sent; SendNextCommand removes
        /// it once it is Completed.
        /// </summary>
        private List<CommandDevice> _commandList;
        /// <summary>
        /// Type of the command awaiting a reply. None means idle, which is the only state in which
        /// the tick feeds the queue. SetProg stays set across sends.
        /// </summary>
        private TypeCommand _currentCommandType;
        /// <summary>
        /// Selects how a GetCameraParametrs reply is read; only Opportunities2 is handled.
        /// </summary>
        private Parametr _currentParametr;
        /// <summary>
        /// Index into `_sdCard.Files` for the request in flight. It is set from the command bytes
        /// or by name lookup in SendCommand.
        /// </summary>
        private ushort _currentIndexFile;
        private string _currentFileName;
        /// <summary>
        /// Counts timer ticks toward the 20-tick period. It is shared by the port scan and by the
        /// idle keep-alive.
        /// </summary>
        private byte _countTickSend;
        /// <summary>
        /// Screen size from the GetCameraParametrs reply, used by RequestFotoFromCamera to place
        /// the time label.
        /// </summary>
        private byte _countLines;
        private byte _countCharacters;
        private byte _batLevel;
        private byte _calibration;
        /// <summary>
        /// Reset to Ok on every send and overwritten by the error byte of DeleteFile, GetTime,
        /// SetTime and ReadPartFile replies.
        /// </summary>
        private ErrorCode _communicationError;
        private bool _connection;
        private TQulityCam _qulityCam;
        private TColorCam _colorCam;
        private TFrameSize _frameSize;
        private TLabelTime _labelTime;
        private byte _autoArmed;
        private byte _delayArming;
        private byte _delayAlert;
        private TCountPhotoAfterAlarm _countPhotoAfterAlarm;
        private TSavingBattery _savingBattery;
        private TAlarmSoundOff _alarmSoundOff;
        private TRecordingCycle _recordingCycle;
        private TMode _mode;
        private TLogRetentionTime _logRetentionTime;
        private byte _testPeriod;
        private TUnitTestPeriod _unitTestPeriod;
        private byte _radioDevices;

        /// <summary>
        /// Holds the error reported by the most recent reply that carries one.
        /// </summary>
        public ErrorCode CommunicationError
        {
            get { return _communicationError; }
        }

        public bool Connection
        {
            get { return _connection; }
        }

        /// <summary>
        /// The setter only stores the value. The settings properties below are all filled from a
        /// GetSettings reply.
        /// </summary>
        public TQulityCam QulityCam
        {
            get { return _qulityCam; }
            set { _qulityCam = value; }
        }

        public TColorCam ColorCam
        {
            get { return _colorCam; }
            set { _colorCam = value; }
        }

        public TFrameSize FrameSize
        {
            get { return _frameSize; }
            set { _frameSize = value; }
        }

        public TLabelTime LabelTime// подпись даты и времени
        {
            get { return _labelTime; }
            set { _labelTime = value; }
        }

        public byte AutoArmed//Автовзятие под охрану
        {
            get { return _autoArmed; }
            set { _autoArmed = value; }
        }
        public byte DelayArming//Задержка взятия : 0 - 60 секунд
        {
            get { return _delayArming; }
            set { _delayArming = value; }
        }

        public byte DelayAlert// Задержка оповещения
        {
            get { return _delayAlert; }
            set { _delayAlert = value; }
        }

        public TCountPhotoAfterAlarm CountPhotoAfterAlarm// Количество фото после тревоги
        {
            get { return _countPhotoAfterAlarm; }
            set { _countPhotoAfterAlarm = value; }
        }

        public TSavingBattery SavingBattery//Экономия батареи
        {
            get { return _savingBattery; }
            set { _savingBattery = value; }
        }

        public TAlarmSoundOff AlarmSoundOff//Отключение звука тревоги
        {
            get { return _alarmSoundOff; }
            set { _alarmSoundOff = value; }
        }
        public TRecordingCycle RecordingCycle// Запись по циклу
        {
            get { return _recordingCycle; }
            set { _recordingCycle = value; }
        }

        public TMode Mode// Режим
        {
            get { return _mode; }
            set { _mode = value; }
        }

        public TLogRetentionTime LogRetentionTime// Хранение журнала :
        {
            get { return _logRetentionTime; }
            set { _logRetentionTime = value; }
        }
        public byte TestPeriod// Период проверки оповещения
        {
            get { return _testPeriod; }
            set { _testPeriod = value; }
        }
        public TUnitTestPeriod UnitTestPeriod // Единица периода проверки оповещения
        {
            get { return _unitTestPeriod; }
            set { _unitTestPeriod = value; }
        }

        /// <summary>
        /// Byte 1 of the GetRadioDevice reply.
        /// </summary>
        public byte RadioDevices  // Количество радиоустройств
        {
            get { return _radioDevices; }
        }
       

        /// <summary>
        /// Returns the port name last assigned during scanning, whether or not the port is open.
        /// </summary>
        public string PortName
        {
            get { return usb.PortName; }
        }
        public string VerHW
        {
            get { return _verHW; }
        }

        public string VerSW
        {
            get { return _verSW; }
        }

        public string VerSW1
        {
            get { return _verSW1; }
        }

        public string VerSW2
        {
            get { return _verSW2; }
        }

        public string VerSW3
        {
            get { return _verSW3; }
        }

        public uint SerNum
        {
            get { return _serNum; }
        }

        /// <summary>
        /// Includes the head command that may already be in flight.
        /// </summary>
        public int CountCommand
        {
            get { return _commandList.Count; }
        }

        public TypeCommand SendMode
        {
            get { return _currentCommandType; }
        }

        public string CurrentFileName
        {
            get { return _currentFileName; }
        }

        /// <summary>
        /// Byte 11 of the GetInfoDevice reply.
        /// </summary>
        public byte BatLevel//уровень батарейки
        {
            get { return _batLevel; }
        }

        /// <summary>
        /// Byte 12 of the GetInfoDevice reply.
        /// </summary>
        public byte Calibration//калибровка
        {
            get { return _calibration; }
        }

        /// <summary>
        /// Holds 1700-01-01 when the device clock bytes did not form a valid date.
        /// </summary>
        public DateTime TimeDevice
        {
            get { return _timeDevice; }
        }

        /// <summary>
        /// Null until a GetInfoCard reply arrives, and reset to null on disconnect.
        /// </summary>
        public ClSdCard SdCard
        {
            get { return _sdCard; }
        }

        /// <summary>
        /// Sets up the port and both timers; no port is opened here. The send timer is enabled
        /// last, so its first tick sees every field initialised.
        /// </summary>
        public FotoExpress()
        {
            usb = new SerialPort();
            usb.BaudRate = 115200;
            usb.DataBits = 8;
            usb.Parity = System.IO.Ports.Parity.None;
            usb.ParityReplace = (byte)'?';
            // With a threshold of 1 the receive event fires on the first byte. The handler then
            // sleeps 80 ms so the rest of the reply can arrive.
            usb.ReceivedBytesThreshold = 1;
            usb.DataReceived += new SerialDataReceivedEventHandler(_usb_DataReceived);
            // This interval is a placeholder only; SetTimeOutInterval replaces it before every
            // arm.
            _timeOut = new System.Timers.Timer(15000);
            _timeOut.Enabled = false;
            _timeOut.AutoReset = false;
            _timeOut.Elapsed += new ElapsedEventHandler(_timeOut_Tick);
            _indexPort = -1;
            _connection = false;
            _communicationError = ErrorCode.Ok;
            _tmrSend = new System.Timers.Timer(50);
            _tmrSend.AutoReset = true;
            _tmrSend.Elapsed += new ElapsedEventHandler(_tmrSend_Tick);
            _currentCommandType = TypeCommand.None;
            _commandList = new List<CommandDevice>();
            _currentParametr = Parametr.None;
            // Initial port list. While `_indexPort` is -1 the tick refreshes this list each time
            // it runs.
            _ports = System.IO.Ports.SerialPort.GetPortNames();
            _tmrSend.Enabled = true;
        }

        /// <summary>
        /// Stops both timers so no callback touches a closed port. Closing the port is attempted
        /// and any error is ignored.
        /// </summary>
        ~FotoExpress()
        {
            _tmrSend.Stop();
            _timeOut.Stop();
            try
            {
                usb.Close();
            }
            catch { }
        }

        /// <summary>
        /// Has two jobs. With no open port it tries the next port name every 20 ticks. With an open
        /// port and nothing in flight it either sends the queue head or, when the queue is empty,
        /// sends a device-info request every 20 ticks as a keep-alive.
        /// </summary>
        private void _tmrSend_Tick(object sender, ElapsedEventArgs e)
        {
            if (tmrSendBreak)
                return;
            if (!usb.IsOpen)
            {
                // An open port has been lost or never opened, so the connection flag is cleared.
                // That clears the card table and the queue and raises Disconnect once.
                ChangeConnect(false);
                if (_indexPort == -1)
                    _ports = System.IO.Ports.SerialPort.GetPortNames();
                if (_ports.Length > 0)
                {
                    _countTickSend++;
                    // After 20 ticks, about one second, the next port in the list is tried.
                    if (_countTickSend == 20)
                    {
                        _indexPort++;
                        // When the index runs past the list, it is reset to -1 so the next tick
                        // enumerates the ports afresh and starts again from the first one.
                        if (_indexPort < _ports.Length)
                        {
                            lock (usb)
                            {
                                try
                                {
                                    // Locked so that another tick on a different thread cannot
                                    // rename or open the same port concurrently.
                                    usb.PortName = _ports[_indexPort];
                                    usb.Open();

                                    Console.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss fffff") + "  " + usb.PortName + "    open = " + usb.IsOpen.ToString());
                                }
                                catch
                                {
                                    Console.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss fffff") + "  error with port " + _ports[_indexPort]);
                                    // The index has already advanced, so after another 20 ticks
                                    // the following port is tried.
                                    _countTickSend = 0;
                                    return;
                                }
                            }
                            // During an upload a freshly opened port gets the first image's marker
                            // string straight away. Its reply then walks the queue of blocks.
                            if (_currentCommandType == TypeCommand.SetProg)
                                SendCommand(Encoding.ASCII.GetBytes("mega32a1"));
                            else
                            {
                                Thread.Sleep(1000);
                                // The first GetInfoDevice reply on a new port flips the connection
                                // on and starts the version/settings chain in the receive handler.
                                SendCommand(new byte[] { 0xc0, 0 });// запрос информации об устройстве
                            }
                        }
                        else
                            _indexPort = -1;
                        _countTickSend = 0;
                    }
                }
            }
            else
            {
                // In SetProg mode the receive handler alone drives the queue, so the tick stays
                // out of it.
                if (_currentCommandType == TypeCommand.SetProg)
                    return;
                // Only an idle state may start a send; a command still in flight is left to its
                // reply or to the timeout.
                if (_currentCommandType == TypeCommand.None)
                {
                    if (_commandList.Count == 0)
                    {
                        _countTickSend++;
                        if (_countTickSend == 20)
                        {
                            SendCommand(new byte[] { 0xc0, 0 });// запрос информации об устройстве
                            _countTickSend = 0;
                        }
                    }
                    else
                    {
                        SendNextCommand();
                    }
                }
            }
        }

        /// <summary>
        /// Fires when no reply came in time. It clears the tick pause, drops the connection and
        /// closes the port, so the tick starts scanning again. A missed ResetForSetProg reply can
        /// instead start the firmware upload if a handler asks for it.
        /// </summary>
        private void _timeOut_Tick(object sender, ElapsedEventArgs e)
        {
            Console.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss fffff") + "  timeOut на порту " + usb.PortName + "    open = " + usb.IsOpen.ToString());
            // Without this the tick would stay paused forever after a timed-out file chain.
            tmrSendBreak = false;
            System.Timers.Timer t = (System.Timers.Timer)sender;
            t.Enabled = false;
            if (_currentCommandType == TypeCommand.ResetForSetProg)
            {
                bool Cansel = false;
                if (NotResetForSetProg != null)
                    NotResetForSetProg(this, out Cansel);
                if (Cansel)
                    SetInternalProgramm(FirmwareMega32a1, FirmwareXmega128d31, FirmwareMega328p1);
            }
            // SetProg survives a timeout so the upload resumes when the port is reopened. Every
            // other type returns to idle.
            if (_currentCommandType != TypeCommand.SetProg)
                _currentCommandType = TypeCommand.None;
            ChangeConnect(false);
           if(usb.IsOpen)
            usb.Close();
        }

        /// <summary>
        /// Drops a completed head, marks the state idle when the queue is empty, and sends the head
        /// only if it is New. A head still Sended is waiting for its reply, so calling this again
        /// has no effect.
        /// </summary>
        private void SendNextCommand()
        {
            if (_commandList.Count > 0)
                lock (_commandList)
                {
                    if (_commandList[0].Status == StatusCommand.Completed)
                    {
                        _commandList.RemoveAt(0);
                    }
                    if (_commandList.Count == 0)
                    {
                        _currentCommandType = TypeCommand.None;
                        return;
                    }
                    if (_commandList[0].Status == StatusCommand.New)
                    {
                        _commandList[0].Status = StatusCommand.Sended;
                        SendCommand(_commandList[0].Buf);
                    }
                }
        }

        /// <summary>
        /// Sends only when the port is open and the array is not empty. It returns false for an
        /// unknown first byte, because that yields TypeCommand.None.
        /// </summary>
        private bool SendCommand(byte[] command)
        {
            if(usb.IsOpen)
            if (command.Length > 0)
            {
                // In SetProg mode the bytes go out unchanged and the type stays SetProg. This is
                // how firmware blocks and marker strings keep their exact content.
                if (_currentCommandType != TypeCommand.SetProg)
                {
                    // The type must be set before Crc runs, because Crc picks its formula from
                    // `_currentCommandType`. The caller's array loses its last byte to the
                    // checksum, so builders leave a trailing slot, as in { 0xc0, 0 }.
                    _currentCommandType = GetTypeCommand(command);
                    command[command.Count() - 1] = Crc(command);
                }
                if (_currentCommandType != TypeCommand.None)
                {
                    _communicationError = ErrorCode.Ok;
                    if (_currentCommandType == TypeCommand.GetFileDescription)
                    {
                        // For a description request, bytes 1–2 hold the file index.
                        _currentIndexFile = BitConverter.ToUInt16(command, 1);
                    }
                    if (_currentCommandType == TypeCommand.ReadPartFile || _currentCommandType == TypeCommand.DeleteFile)
                    {
                        // Read requests and delete requests carry the name length in byte 1 and
                        // the name from byte 2. The matching index in the card table is found by
                        // name.
                        _currentFileName = Encoding.ASCII.GetString(command, 2, command[1]);
                        foreach (StrFile sf in _sdCard.Files)
                        {
                            if (sf.Name == _currentFileName)
                            {
                                _currentIndexFile = (ushort)_sdCard.Files.IndexOf(sf);
                                break;
                            }
                        }
                    }
                    _ms = new MemoryStream();
                    try
                    {
                        // Block numbers 0x49, 0x54 and 0x56 equal the first bytes that
                        // GetTypeCommand maps to GetInfoCard, GetTime and GetVersion. Such
                        // 133-byte blocks are written in two parts 100 ms apart.
                        if ((command[0] == 0x01) && ((command[1] == 0x49) || (command[1] == 0x54) || (command[1] == 0x56)) && (command.Length == 133))
                        {
                            usb.Write(command, 0, 2);
                            Thread.Sleep(100);
                            usb.Write(command, 2, command.Length - 2);
                        }
                        else
                            usb.Write(command, 0, command.Length);
                    }
                    catch { }
                    // The timeout is armed after the write. A write error is swallowed, so the
                    // timeout then becomes the recovery path, and the method still returns true.
                    SetTimeOutInterval();
                    _timeOut.Enabled = true;
                    string str = BitConverter.ToString(command);
                    Console.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss fffff") + "      Send  " + str + "     usb.IsOpen=" + usb.IsOpen.ToString() + "  " + usb.PortName + "        " + _currentCommandType.ToString() + "     _commandList.Count = " + _commandList.Count.ToString());
                    return true;
                }
                else
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Reads everything buffered at that moment, which may be only part of a reply or nothing
        /// at all. On an exception it returns false with a zero count and a null buffer.
        /// </summary>
        private bool GetBytesFromUSB(out int countReadBytes, out byte[] buf)
        {
            byte[] retVal = null;
            try
            {
                countReadBytes = usb.BytesToRead;
                Console.WriteLine("countReadBytes  =  " + countReadBytes);
                retVal = new byte[countReadBytes];
                usb.Read(retVal, 0, countReadBytes);
                buf = retVal;
                return true;
            }
            catch
            {
                countReadBytes = 0; buf = null;
                return false;
            }

        }

        /// <summary>
        /// Raised for parsed replies other than file descriptions and file parts, and for the reset
        /// reply.
        /// </summary>
        public event DDataReceived DataReceived;

        /// <summary>
        /// Gives the index of a described .jpg file, or -1 once a run of description requests has
        /// ended.
        /// </summary>
        public event DFileDescriptionReceived FileDescriptionReceived;

        public event DConnect Connect;

        public event DDisconnect Disconnect;

        /// <summary>
        /// Raised with the whole file when all parts are in, with the JPEG bytes for a photo, or
        /// with null when the file is not found.
        /// </summary>
        public event DFileReceived FileReceived;

        public event DNotResetForSetProg NotResetForSetProg;

        /// <summary>
        /// Reads whatever arrived and dispatches on `_currentCommandType`. A 4-byte "ECRC" reply
        /// triggers a resend. A photo is accumulated until its end marker. Reset and SetProg
        /// replies have their own handling. Every other reply is checked and parsed by
        /// AnalyzeResponse, then the queue is advanced and follow-up requests are chained.
        /// </summary>
        void _usb_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if(e.EventType != SerialData.Eof)
            {
                // Waiting 80 ms lets most of a short reply arrive, so one read usually holds it
                // whole. Replies still split across events are handled piece by piece.
                System.Threading.Thread.Sleep(80);
                if (usb.IsOpen)
                {
                    int CountReadBytes;
                    byte[] Buf;
                    if (!GetBytesFromUSB(out CountReadBytes, out Buf))
                        return;
                    // The device rejected the checksum. The head goes back to New so it can be
                    // sent again.
                    if ((Buf.Length == 4) && (Encoding.ASCII.GetString(Buf, 0, Buf.Length) == "ECRC"))
                    {
                        _timeOut.Enabled = false;
                        SetStatusSendedCommand(StatusCommand.New);
                        Console.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss fffff") + "  ECRC  " + _currentCommandType.ToString());
                        // For the types in the inner switch the head is resent here. File
                        // description and part requests also pause the tick so it cannot
                        // interleave its own sends. The other listed types are not resent from
                        // here.
                        switch (_currentCommandType)
                        {
                            case TypeCommand.None:
                                break;
                            case TypeCommand.GetVersion:
                            case TypeCommand.GetTime:
                            case TypeCommand.SetTime:
                            case TypeCommand.GetInfoCard:
                            case TypeCommand.GetFileDescription:
                            case TypeCommand.ReadPartFile:
                            case TypeCommand.GetFotoWhisParametrs:
                            case TypeCommand.GetCameraParametrs:
                            case TypeCommand.SetCameraParametrs:
                            case TypeCommand.DeleteFile:
                            case TypeCommand.CreateFile:
                            case TypeCommand.WritePartFile:
                            case TypeCommand.GetInfoDevice:
                            case TypeCommand.DeviceSearch:
                            case TypeCommand.GetSettings:
                            case TypeCommand.SetSettings:
                            case TypeCommand.GetRadioDevice:
                                switch (_currentCommandType)
                                {
                                    case TypeCommand.GetVersion:
                                    case TypeCommand.GetTime:
                                    case TypeCommand.SetTime:
                                    case TypeCommand.GetInfoCard:
                                    case TypeCommand.GetCameraParametrs:
                                    case TypeCommand.SetCameraParametrs:
                                    case TypeCommand.GetInfoDevice:
                                    case TypeCommand.GetSettings:
                                    case TypeCommand.SetSettings:
                                    case TypeCommand.GetRadioDevice:
                                        SendNextCommand();
                                        break;
                                    case TypeCommand.GetFileDescription:
                                    case TypeCommand.ReadPartFile:
                                        tmrSendBreak = true;
                                        SendNextCommand();
                                        break;
                                }
                                break;
                        }
                    }
                    else
                    {
                        switch (_currentCommandType)
                        {
                            case TypeCommand.GetFotoWhisParametrs:
                                _ms.Write(Buf, 0, Buf.Length);
                                // Photo chunks are appended until the last two bytes are FF D9,
                                // the JPEG end-of-image marker. The whole image is then raised
                                // with an empty name and the command is completed.
                                if (_ms.Length > 2 && _ms.GetBuffer()[_ms.Length - 2] == 0xff && _ms.GetBuffer()[_ms.Length - 1] == 0xd9)
                                {
                                    if (FileReceived != null)
                                        FileReceived(this, _ms.ToArray(), "");// здесь происходит получение файла    jpg
                                    _timeOut.Enabled = false;
                                    SetStatusSendedCommand(StatusCommand.Completed);
                                    _currentCommandType = TypeCommand.None;
                                }
                                break;

                            case TypeCommand.ResetForSetProg:
                                // A reply whose first byte is 0xE5 pauses the tick, reports the
                                // bytes and closes the port. If a DataReceived handler has
                                // switched to SetProg through SetInternalProgramm, the type is
                                // kept, and the tick's reopen sends the first marker.
                                if (Buf.Length > 0 && Buf[0] == 0xE5)
                                {
                                    _timeOut.Enabled = false;
                                    string s = BitConverter.ToString(Buf);
                                    Console.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss fffff") + "  Response  " + _currentCommandType.ToString() + "  " + s + "     длина пакета: " + Buf.Length.ToString());
                                    tmrSendBreak = true;
                                    if (DataReceived != null)
                                        DataReceived(this, Buf, _currentCommandType);
                                    if (_currentCommandType != TypeCommand.SetProg)
                                        _currentCommandType = TypeCommand.None;
                                    ChangeConnect(false);
                                    if (usb.IsOpen)
                                        usb.Close();
                                }
                                break;

                            case TypeCommand.SetProg:
                                string s1 = BitConverter.ToString(Buf);
                                Console.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss fffff") + "  Response  " + _currentCommandType.ToString() + "  " + s1 + "     длина пакета: " + Buf.Length.ToString());
                                _timeOut.Enabled = false;
                                // Upload replies are single bytes. Anything longer falls to the
                                // else branch, which resends the head after 100 ms.
                                if (CountReadBytes == 1)
                                {
                                    switch (Buf[0])
                                    {
                                        // 0x06 completes a data block, whose first byte is 0x01.
                                        // When that was the last block of an image, meaning
                                        // nothing follows or the next entry is not a block, a lone
                                        // byte 4 is sent and there is a 9-second wait before the
                                        // next marker. A 0x06 answer to a marker puts the marker
                                        // back to New, so it is sent again.
                                        case 0x06:
                                            if (_commandList[0].Buf[0] == 0x01)
                                            {
                                                SetStatusSendedCommand(StatusCommand.Completed);
                                                bool imageSent = false;
                                                if (_commandList.Count == 1)
                                                    imageSent = true;
                                                else
                                                    if (_commandList[1].Buf[0] != 0x01)
                                                        imageSent = true;
                                                if (imageSent)
                                                {
                                                      SendCommand(new byte[] { 4 });
                                                       Thread.Sleep(9000);
                                                }
                                                Thread.Sleep(200);
                                                SendNextCommand();
                                            }
                                            else
                                            {
                                                SetStatusSendedCommand(StatusCommand.New);
                                                SendNextCommand();
                                            }
                                            break;
                                        // 67 marks the link as connected. It completes a marker,
                                        // so the first block goes out next, while a block answered
                                        // with 67 is resent. Trace: "mega32a1" gets 67, then block
                                        // 1 gets 0x06, and so on until the last block gets 0x06,
                                        // byte 4 is sent, and the "xmega128d31" marker follows.
                                        case 67:
                                            ChangeConnect(true);
                                            if (_commandList[0].Buf[0] == 0x01)
                                            {
                                                SetStatusSendedCommand(StatusCommand.New);
                                                Thread.Sleep(100);
                                                SendNextCommand();
                                            }
                                            else
                                            {
                                                SetStatusSendedCommand(StatusCommand.Completed);
                                                SendNextCommand();
                                            }
                                            break;
                                        // Any other single byte resends the current head after 100
                                        // ms.
                                        default:
                                            SetStatusSendedCommand(StatusCommand.New);
                                            Thread.Sleep(100);
                                            SendNextCommand();
                                            break;
                                    }
                                }
                                else
                                {
                                    SetStatusSendedCommand(StatusCommand.New);
                                    Thread.Sleep(100);
                                    SendNextCommand();
                                }
                                break;

                            default:
                                // Captured before parsing, because parsing a GetInfoDevice reply
                                // sets the connection flag. This tells the first device-info reply
                                // on a port apart from keep-alives.
                                bool wasConnected = _connection;
                                _timeOut.Enabled = false;
                                if (AnalyzeResponse(Buf))
                                {
                                    // File descriptions and parts report through their own events,
                                    // so they are kept off DataReceived.
                                    if ((_currentCommandType != TypeCommand.GetFileDescription) &&
                                        (_currentCommandType != TypeCommand.ReadPartFile))
                                        if (DataReceived != null)
                                            DataReceived(this, Buf, _currentCommandType);
                                    SetStatusSendedCommand(StatusCommand.Completed);
                                    // The type is saved before resetting to None so that the
                                    // branches below can still tell which reply this was, while
                                    // their SendCommand calls see an idle state.
                                    TypeCommand buffTypeCommand = _currentCommandType;
                                    _currentCommandType = TypeCommand.None;
                                    // The first device-info reply after connecting drops any stale
                                    // queue and starts the chain: GetVersion, then a direct
                                    // GetCameraParametrs request with three queued requests behind
                                    // it (GetSettings, GetRadioDevice and GetInfoCard).
                                    if ((buffTypeCommand == TypeCommand.GetInfoDevice) && (wasConnected == false))
                                    {
                                        if (_commandList.Count > 0)
                                            lock (_commandList)
                                            {
                                                _commandList.Clear();
                                            }
                                        byte[] GetVersionCommand = { 0x56, 0 };// запрос версии ПО
                                        SendCommand(GetVersionCommand);

                                    }
                                    if (buffTypeCommand == TypeCommand.GetVersion)
                                    {
                                        _currentParametr = Parametr.Opportunities2;
                                        // This request is sent directly, not queued, so its reply
                                        // changes no queue entry. Setting `_currentParametr` first
                                        // makes its reply be read as screen size.
                                        SendCommand(new byte[] { 0x81, 0x02, 0x10 });
                                        AddCommandInList(new CommandDevice(new byte[] { 0xc1, 0 }));
                                        AddCommandInList(new CommandDevice(new byte[] { 0xc3, 0, 0 }));
                                        AddCommandInList(new CommandDevice(new byte[] { 0x49, 0 }));
                                        
                                    }
                                    // The GetInfoCard head is Completed by now. This removes it
                                    // and immediately sends the first of the log-file reads that
                                    // the parse queued.
                                    if (buffTypeCommand == TypeCommand.GetInfoCard)
                                    {
                                        SendNextCommand();
                                    }
                                }
                                else
                                {
                                    // Checksum or length failure: the head returns to New and the
                                    // state to idle, so the tick resends it.
                                    SetStatusSendedCommand(StatusCommand.New);
                                    _currentCommandType = TypeCommand.None;
                                }
                                // While a file chain has paused the tick, this path is the only
                                // thing that moves the queue on.
                                if (tmrSendBreak)
                                {
                                    SendNextCommand();
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false for an empty reply, for a checksum failure, or for an oversized file part;
        /// the caller then resends. Otherwise it returns true, even when the first byte does not
        /// match the expected reply and nothing was stored. The checksum rule is that the low six
        /// bits of the sum of all bytes, checksum byte included, must be 0x3f.
        /// </summary>
        private bool AnalyzeResponse(byte[] buf)
        {
            int k = buf.Count();
            byte crcRes = CrcCheck(ref buf);
            string s = BitConverter.ToString(buf);
            Console.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss fffff") + "  Response  " + _currentCommandType.ToString() + "  " + s + "     CRC = " + Crc(buf).ToString("X2") + "   длина пакета: " + buf.Length.ToString());
            if (k == 0)
                return false;
            if (crcRes != 0x3f)
            {
                // не полные данные переданы
                return false;
            }
            switch (_currentCommandType)
            {
                case TypeCommand.GetInfoDevice:
                    // Layout: bytes 1–2, 3–4 and 5–6 are three version pairs shown as "a.b" using
                    // the raw bytes as characters. Bytes 7–10 are the serial number, 11 the
                    // battery level and 12 the calibration value. Setting the connection here
                    // raises Connect.
                    if (buf[0] == 0xe0)
                    {
                        _verSW1 = Encoding.ASCII.GetString(new byte[3] { buf[1], (byte)'.', buf[2] });
                        _verSW2 = Encoding.ASCII.GetString(new byte[3] { buf[3], (byte)'.', buf[4] });
                        _verSW3 = Encoding.ASCII.GetString(new byte[3] { buf[5], (byte)'.', buf[6] });
                        _serNum = BitConverter.ToUInt32(buf, 7);
                        _batLevel = buf[11];
                        _calibration = buf[12];
                        ChangeConnect(true);
                    }
                    break;

                case TypeCommand.GetVersion:
                    // Byte 1 is the hardware version character, bytes 2–3 the software version
                    // pair, and byte 4 the clock status.
                    if (buf[0] == 0x76)
                    {
                        _verHW = Encoding.ASCII.GetString(new byte[] { buf[1] });
                        _verSW = Encoding.ASCII.GetString(new byte[3] { buf[2], (byte)'.', buf[3] });
                        _statusClock = (StatusClock)buf[4];
                    }
                    break;

                case TypeCommand.GetCameraParametrs:
                    switch (_currentParametr)
                    {
                        case Parametr.Opportunities1:
                            break;
                        case Parametr.Opportunities2:
                            // Bytes 1 and 2 are V64 characters, turned back into the line and
                            // character counts by ByteToV64.
                            if (buf.Count() == 5)
                            {
                                _countLines = ByteToV64(buf[1]);
                                _countCharacters = ByteToV64(buf[2]);
                            }
                            break;
                    }
                    break;
                case TypeCommand.GetSettings: // получили настройки
                    // Byte 1 packs quality, colour, frame size and label position. Bytes 2–4 are
                    // plain values. Byte 5 packs photo count and four flags, byte 6 the log
                    // retention, and byte 7 the test period in its six low bits with the unit in
                    // its two high bits.
                    if (buf[0] == 0xE1)
                    {
                        _qulityCam = (TQulityCam)(buf[1] & 0b00000011);
                        _colorCam = (TColorCam)(buf[1] & 0b00000100);
                        _frameSize = (TFrameSize)(buf[1] & 0b00011000);
                        _labelTime = (TLabelTime)(buf[1] & 0b11100000);
                        _autoArmed = buf[2];
                        _delayArming = buf[3];
                        _delayAlert = buf[4];
                        _countPhotoAfterAlarm = (TCountPhotoAfterAlarm)(buf[5] & 0b00001111);
                        _savingBattery = (TSavingBattery)(buf[5] & 0b00010000);
                        _alarmSoundOff = (TAlarmSoundOff)(buf[5] & 0b00100000);
                        _recordingCycle = (TRecordingCycle)(buf[5] & 0b01000000);
                        _mode = (TMode)(buf[5] & 0b10000000);
                        _logRetentionTime = (TLogRetentionTime)(buf[6] & 0b00001111);
                        _unitTestPeriod = (TUnitTestPeriod)(buf[7] & 0b11000000);
                        _testPeriod = (byte)(buf[7] & 0b00111111);
                    }
                    break;
                case TypeCommand.GetRadioDevice:
                    // This branch does not check the first byte of the reply.
                    _radioDevices = buf[1];
                    break;
                case TypeCommand.DeleteFile:
                    // On Ok the local entry is removed at the index that SendCommand found by
                    // name, which keeps the card table in step with the device.
                    _communicationError = (ErrorCode)buf[1];
                    if ((_communicationError == ErrorCode.Ok) &&
                        (_currentIndexFile < _sdCard.Files.Count))
                    {
                        _sdCard.Files.RemoveAt(_currentIndexFile);
                    }
                    break;

                case TypeCommand.GetTime:
                    if (buf[0] == 0x74)
                    {
                        _communicationError = (ErrorCode)buf[1];
                        if (_communicationError == ErrorCode.Ok)
                        {
                            // Bytes 2–8 are seven BCD bytes, decoded by DateTimeFromBcd.
                            _timeDevice = DateTimeFromBcd(new byte[] { buf[2], buf[3], buf[4], buf[5], buf[6], buf[7], buf[8] });
                        }
                    }
                    break;
                case TypeCommand.SetTime:
                    if (buf[0] == 0x73)
                    {
                        _communicationError = (ErrorCode)buf[1];
                    }
                    break;
                case TypeCommand.GetInfoCard:
                    if (buf[0] == 0x69)
                    {
                        // Byte 1 gives the card type in its low nibble and a flag in bit 6. The
                        // following ushort and uint fields are passed in the order bytes 4, 2, 6
                        // and 10.
                        _sdCard = new ClSdCard(
                            (TypeCard)(buf[1] & 0x0f),
                            (buf[1] & 0x40) != 0,
                            BitConverter.ToUInt16(buf, 4),
                            BitConverter.ToUInt16(buf, 2),
                            BitConverter.ToUInt32(buf, 6),
                            BitConverter.ToUInt16(buf, 10)
                            );
                        // Empty StrFile placeholders are added for each file, so that later
                        // description replies can fill them in by index.
                        uint CountFiles = BitConverter.ToUInt16(buf, 14);
                        for (ushort i = 0; i < CountFiles; i++)
                            _sdCard.Files.Add(new StrFile());
                        // запросить файлы журналов
                        for (int i = 0; i < 13; i++)
                        {
                            string fN;
                            if (i == 12)
                                fN = "LOG00-00.TXT";
                            else
                            {
                                int m = DateTime.Now.Month - i;
                                int year = DateTime.Now.Year;
                                if (m < 1)
                                {
                                    m = 12 + m;
                                    year--;
                                }
                                string yearStr = year.ToString("D2");
                                // Only the last two digits of the year are used, so names look
                                // like "LOGyy-mm.TXT".
                                fN = "LOG" + yearStr.Substring(yearStr.Length - 2) + "-" + m.ToString("D2") + ".TXT";
                            }
                            // Layout: 0x52 for ReadPartFile, the name length, the name, a zero
                            // ushort part number and a trailing checksum slot. A 12-character name
                            // gives 17 bytes, with the name at 2–13, the part number at 14–15 and
                            // the checksum at 16.
                            byte[] buffer = new byte[fN.Length + 5];
                            buffer[0] = 0x52;
                            buffer[1] = (byte)fN.Length;
                            Encoding.ASCII.GetBytes(fN, 0, fN.Length, buffer, 2);
                            BitConverter.GetBytes((ushort)0).CopyTo(buffer, buffer.Length - 3);
                            AddCommandInList(new CommandDevice(buffer));
                        }
                    }
                    break;
                case TypeCommand.GetFileDescription:
                    if (buf[0] == 0x66)
                    {
                        tmrSendBreak = true;
                        // Layout: bytes 1–3 are the size in little-endian order, 4–5 the FAT time,
                        // 6–7 the FAT date, byte 8 the name length n, the name from byte 9, the
                        // attributes at 9+n and the file number at 10+n. Example: size bytes 00 10
                        // 00 give 4096.
                        ushort numFile = BitConverter.ToUInt16(buf, 10 + buf[8]);
                        // The reply is stored only if its file number matches the one requested
                        // and fits the table.
                        if ((_currentIndexFile < _sdCard.Files.Count) &&
                            (buf[8] > 0) &&
                            (numFile == _currentIndexFile))
                        {
                            _sdCard.Files[numFile].Size = buf[3] * 256u * 256u + buf[2] * 256u + buf[1];
                            _sdCard.Files[numFile].CreatedTime = DateTimeFromFat(BitConverter.ToUInt16(buf, 6), BitConverter.ToUInt16(buf, 4));
                            _sdCard.Files[numFile].Name = Encoding.ASCII.GetString(buf, 9, buf[8]);
                            _sdCard.Files[numFile].Atributs = buf[9 + buf[8]];
                            string fn = _sdCard.Files[numFile].Name;
                            // Log text files are downloaded at once. Photos are announced so the
                            // caller can decide whether to fetch them.
                            if ((fn.Substring(fn.Length - 4).ToLower() == ".txt") &&
                                (fn.Substring(0, 3).ToLower() == "log"))
                            {
                                RequestDataFile(numFile);
                            }
                            if (fn.Substring(fn.Length - 4).ToLower() == ".jpg")
                            {
                                if (FileDescriptionReceived != null)
                                    FileDescriptionReceived(this, numFile);
                            }
                        }
                        // The tick stays paused while the next queued command is another
                        // description request. At the end of such a run the -1 event marks that
                        // the whole batch is described.
                        if (_commandList.Count > 1)
                        {
                            if (_commandList[1].Type != _currentCommandType)
                                tmrSendBreak = false;
                        }
                        else
                            tmrSendBreak = false;
                        if ((!tmrSendBreak) && (FileDescriptionReceived != null))
                            FileDescriptionReceived(this, -1);
                    }
                    break;
                case TypeCommand.ReadPartFile:
                    if (buf[0] == 0x72)
                    {
                        tmrSendBreak = true;
                        // Layout: bytes 1–2 are the file number, 3–4 the part number, 5–6 the part
                        // length (at most 0x200), and the data starts at byte 7. A zero length
                        // means byte 7 carries an error code instead.
                        UInt16 numFile = BitConverter.ToUInt16(buf, 1);
                        UInt16 numPart = BitConverter.ToUInt16(buf, 3);
                        UInt16 lenPart = BitConverter.ToUInt16(buf, 5);
                        if (lenPart == 0)
                        {
                            _communicationError = (ErrorCode)buf[7];
                        }
                        // A part over 512 bytes or a reply over 520 bytes counts as a bad reply,
                        // so the request is resent.
                        if (lenPart > 0x200)
                        {
                            // не полные данные переданы
                            return false;
                        }
                        if (buf.Length > 520)
                        {
                            // не полные данные переданы
                            return false;
                        }
                        switch (_communicationError)
                        {
                            case ErrorCode.PartFileNotFound:
                                break;
                            case ErrorCode.Ok:
                                if (numFile >= _sdCard.Files.Count)
                                    break;
                                // A file whose size is still unknown gets a description request
                                // (0x46, index, checksum slot) queued instead of the data being
                                // stored.
                                if (_sdCard.Files[numFile].Size > 0)
                                {
                                    Console.WriteLine("буфер : " + _sdCard.Files[numFile].ArrBytes.Length.ToString() + "     номер части : " + numPart+ "     длина части : " + lenPart);
                                    if (numPart * 512 >= _sdCard.Files[numFile].ArrBytes.Length)
                                        break;
                                    // Clips the final part to the buffer. Example: a 1300-byte
                                    // file has part 2 at offset 1024, so only 276 bytes are copied
                                    // even if 512 arrived.
                                    if (lenPart > (_sdCard.Files[numFile].ArrBytes.Length - numPart * 512))
                                    {
                                        lenPart = (UInt16)(_sdCard.Files[numFile].ArrBytes.Length - numPart * 512);
                                    }
                                    if ((numFile < _sdCard.Files.Count) && (lenPart > 0) && (7 + lenPart <= buf.Length))
                                    {
                                        Array.Copy(buf, 7, _sdCard.Files[numFile].ArrBytes, numPart * 0x200, lenPart);
                                        // Marks the part as received. The file is raised once
                                        // every part is in, and the tick resumes.
                                        _sdCard.Files[numFile].ArrParts[numPart] = 0x01;
                                        if (_sdCard.Files[numFile].IsAllBytes())
                                        {
                                            if (FileReceived != null)
                                                FileReceived(this, _sdCard.Files[numFile].ArrBytes, _sdCard.Files[numFile].Name);// здесь происходит получение файла
                                            tmrSendBreak = false;
                                        }
                                    }
                                }
                                else
                                {
                                    byte[] buffer = BitConverter.GetBytes(numFile);
                                    AddCommandInList(new CommandDevice(new byte[] { 0x46, buffer[0], buffer[1], 0 }));
                                }
                                break;
                            case ErrorCode.FileNotFound:
                                if (FileReceived != null)
                                    FileReceived(this, null, _currentFileName); // файл не найден
                                tmrSendBreak = false;
                                break;
                        }
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Sums every byte except the last, which is the slot being filled. Both formulas make the
        /// low six bits of the full sum equal 0x3f. Example: { 0x56, 0 } gives 86 &amp; 0x3f =
        /// 0x16, ^ 0xff = 0xe9, and 0x56 + 0xe9 = 0x13f. { 0xc0, 0 } gives 127 - 0 = 0x7f. Unlisted
        /// types such as DeviceSearch get 0.
        /// </summary>
        private byte Crc(byte[] buf)
        {
            int crc = 0;
            foreach (byte b in buf)
                crc += b;
            crc -= buf[buf.Length - 1];
            byte r = 0;
            switch (_currentCommandType)
            {
                case TypeCommand.GetFotoWhisParametrs:
                case TypeCommand.GetCameraParametrs:
                case TypeCommand.SetCameraParametrs:
                case TypeCommand.GetInfoDevice:
                    r = (byte)(127 - crc % 0x40);
                    break;
                case TypeCommand.GetVersion:
                case TypeCommand.GetTime:
                case TypeCommand.SetTime:
                case TypeCommand.GetInfoCard:
                case TypeCommand.GetFileDescription:
                case TypeCommand.DeleteFile:
                case TypeCommand.ReadPartFile:
                case TypeCommand.CreateFile:
                case TypeCommand.WritePartFile:
                case TypeCommand.GetSettings:
                case TypeCommand.SetSettings:
                case TypeCommand.GetRadioDevice:
                case TypeCommand.ResetForSetProg:
                    r = (byte)((crc & 0x3f) ^ 0xff);
                    break;
                case TypeCommand.DeviceSearch:
                    break;


            }
            return r;
        }

        /// <summary>
        /// Returns the low six bits of the sum of all bytes. AnalyzeResponse accepts a reply only
        /// when this equals 0x3f.
        /// </summary>
        private byte CrcCheck(ref byte[] buf)
        {
            int crc = 0;
            foreach (byte b in buf)
                crc += b;
            byte r = (byte)(crc & 0x3f);
            return r;
        }

        /// <summary>
        /// Short waits for small request/response pairs, one second for card and file traffic, and
        /// 15 seconds for a photo, whose JPEG comes in many chunks.
        /// </summary>
        private void SetTimeOutInterval()
        {
            switch (_currentCommandType)
            {
                case TypeCommand.GetVersion:
                    _timeOut.Interval = 300;
                    break;
                case TypeCommand.GetTime:
                    _timeOut.Interval = 300;
                    break;
                case TypeCommand.SetTime:
                    _timeOut.Interval = 300d;
                    break;
                case TypeCommand.GetInfoCard:
                    _timeOut.Interval = 1000d;
                    break;
                case TypeCommand.GetFileDescription:
                    _timeOut.Interval = 1000d;
                    break;
                case TypeCommand.ReadPartFile:
                    _timeOut.Interval = 1000d;
                    break;
                case TypeCommand.GetFotoWhisParametrs:
                    _timeOut.Interval = 15000d;
                    break;
                case TypeCommand.GetCameraParametrs:
                    _timeOut.Interval = 300d;
                    break;
                case TypeCommand.SetCameraParametrs:
                    _timeOut.Interval = 300d;
                    break;
                case TypeCommand.SetProg:
                    _timeOut.Interval = 300d;
                    break;
                case TypeCommand.GetSettings:
                case TypeCommand.SetSettings:
                case TypeCommand.GetRadioDevice:
                default:
                    _timeOut.Interval = 1000d;
                    break;
            }
        }

        /// <summary>
        /// Maps 0–9 to '0'–'9', 10–35 to 'A'–'Z' and 36–63 to 0x61–0x7c; anything above 63 gives 0.
        /// Example: 15 + 0x37 = 0x46, which is 'F'.
        /// </summary>
        private byte V64ToByte(byte v64)
        {
            byte retVal = 0;
            if (v64 <= 9)
                retVal = (byte)(v64 + 0x30);
            if (v64 >= 10 && v64 <= 35)
                retVal = (byte)(v64 + 0x37);
            if (v64 >= 36 && v64 <= 63)
                retVal = (byte)(v64 + 0x3d);
            return retVal;
        }

        /// <summary>
        /// Inverse of V64ToByte; bytes outside the three ranges give 0.
        /// </summary>
        private byte ByteToV64(byte bt)
        {
            byte retVal = 0;
            if (bt >= 0x30 && bt <= 0x39)
                retVal = (byte)(bt - 0x30);
            if (bt >= 0x41 && bt <= 0x5a)
                retVal = (byte)(bt - 0x37);
            if (bt >= 0x61 && bt <= 0x7c)
                retVal = (byte)(bt - 0x3d);
            return retVal;
        }

        /// <summary>
        /// Changes only a head that is Sended and of the current type, or any head in SetProg mode.
        /// Replies to directly sent commands, such as keep-alives, therefore never disturb the
        /// queue.
        /// </summary>
        private void SetStatusSendedCommand(StatusCommand status)
        {
            lock (_commandList)
            if (_commandList.Count > 0)
            {
                if ((_commandList[0].Status == StatusCommand.Sended &&
                    _commandList[0].Type == _currentCommandType) ||
                    _currentCommandType == TypeCommand.SetProg)
                {
                    _commandList[0].Status = status;
                }
            }
        }

        /// <summary>
        /// Acts only on a change of state. Losing the connection wipes the card table, wipes the
        /// queue unless an upload is running, raises Disconnect and releases the tick pause.
        /// Gaining it raises Connect.
        /// </summary>
        private void ChangeConnect(bool curConnect)
        {
            if (_connection == curConnect)
                return;
            if (_connection == true)
            {
                _connection = curConnect;
                if (_sdCard != null)
                    _sdCard.Files.Clear();
                _sdCard = null;

                if (_currentCommandType != TypeCommand.SetProg)
                    lock (_commandList)
                    {
                        _commandList.Clear();
                    }
                if (Disconnect != null)
                    Disconnect(this);
                tmrSendBreak = false;
                
            }
            else
            {
                _connection = curConnect;
                if (Connect != null)
                    Connect(this);
            }
        }

        /// <summary>
        /// Bytes are seconds, minutes, hours, weekday, day, month and year. The weekday byte is
        /// skipped, and the century is taken from the current year. The masks limit each tens
        /// digit, for example month 0x12 gives 1*10 + 2 = 12.
        /// </summary>
        private DateTime DateTimeFromBcd(byte[] bcd)
        {
            DateTime dtRez = new DateTime(1700, 1, 1, 0, 0, 0);
            if (bcd.Count() == 7)
            {
                int year = ((bcd[6] >> 4) & 0x0f) * 10 + (bcd[6] & 0x0f) + DateTime.Now.Year / 100 * 100;
                int month = ((bcd[5] >> 4) & 0x01) * 10 + (bcd[5] & 0x0f);
                int day = ((bcd[4] >> 4) & 0x03) * 10 + (bcd[4] & 0x0f);
                int hour = ((bcd[2] >> 4) & 0x03) * 10 + (bcd[2] & 0x0f);
                int min = ((bcd[1] >> 4) & 0x07) * 10 + (bcd[1] & 0x0f);
                int sec = ((bcd[0] >> 4) & 0x07) * 10 + (bcd[0] & 0x0f);
                // A clock that was never set reads day and month 0; such a date keeps the 1700 default.
                if ((month > 0 && month < 13) && (day > 0 && day <= DateTime.DaysInMonth(year, month)) &&
                    (hour < 24) && (min < 60) && (sec < 60))
                dtRez = new DateTime(year, month, day, hour, min, sec);
            }
            return dtRez;
        }

        /// <summary>
        /// Decodes the FAT packing: the day is in bits 0–4 of the date, the month in bits 5–8 and
        /// the year since 1980 in bits 9–15. The time holds two-second units in bits 0–4, minutes
        /// in bits 5–10 and hours in bits 11–15. Example: time 0x0821 gives 01:01:02.
        /// </summary>
        private DateTime DateTimeFromFat(UInt16 date, UInt16 time)
        {
            DateTime dtRez = new DateTime(1700, 1, 1, 0, 0, 0); // защита от некорректной даты
            int day = date & 0x1f;
            int month = (date >> 5) & 0x0f;
            int year = 1980 + ((date >> 9) & 0x7f);
            int hour = (time >> 11) & 0x1f;
            int min = (time >> 5) & 0x3f;
            int sec = 2 * (time & 0x1f);
            if ((day > 0 && day < 32) &&
                (month > 0 && month < 13) &&
                (hour >= 0 && hour < 24) &&
                (min >= 0 && min < 60) &&
                (sec >= 0 && sec < 60))
            dtRez = new DateTime(year, month, day, hour, min, sec);
            return dtRez;
        }

        /// <summary>
        /// Computes a CRC-16 with polynomial 0x1021 and a zero start value, shifting
        /// most-significant bit first, over bytes 3 up to length-3. The result is stored high byte
        /// then low byte in the last two bytes. For a 133-byte block that covers exactly the 128
        /// data bytes.
        /// </summary>
        private void AddCRC16(ref byte[] bar)
        {
            UInt16 tempWord;
            UInt16 crc = 0;
            for (int j = 3; j < bar.Length - 2; j++)
            {

                tempWord = (UInt16)(crc ^ ((bar[j]) << 0x08) & 0x00FFFF);
                for (int i = 0x08; i > 0; i--)
                {
                    UInt16 tempCalc = (UInt16)(tempWord << 1);
                    if ((tempWord & 0x8000) != 0)
                        tempCalc = (UInt16)(tempCalc ^ 0x1021);	/* если старший бит 1 - то делим */
                    tempWord = tempCalc;
                }
                crc = tempWord;		/* запоминаем новый остаток */
            }
            bar[bar.Length - 2] = (byte)(crc / 0x100);
            bar[bar.Length - 1] = (byte)(crc % 0x100);
        }

        /// <summary>
        /// While connected, the command is appended. While disconnected it is dropped, unless its
        /// first byte is 0xc5 (ResetForSetProg), in which case the firmware upload is started from
        /// the public firmware arrays. It always returns true.
        /// </summary>
        public bool AddCommandInList(CommandDevice command)
        {
            if (_connection)
            lock (_commandList)
                    _commandList.Add(command);
            else
                if (command.Buf[0] == 0xc5)
                    SetInternalProgramm(FirmwareMega32a1, FirmwareXmega128d31, FirmwareMega328p1);
            return true;
        }

        /// <summary>
        /// The head is replaced even if it was already sent. A reply to the old head then no longer
        /// matches the type check in SetStatusSendedCommand.
        /// </summary>
        public bool ReplaceFirstCommandInList(CommandDevice command)
        {
            lock (_commandList)
            {
                if (_commandList.Count == 0)
                    _commandList.Add(command);
                else
                {
                    _commandList.RemoveAt(0);
                    _commandList.Insert(0, command);
                }
            }
            return true;
        }

        /// <summary>
        /// Appends whatever requests the file entry produces for its data.
        /// </summary>
        public bool RequestDataFile(int index)
        {
            lock (_commandList)
            {
                _commandList.AddRange(_sdCard.Files[index].GetCommandsDevice());
            }
            return true;
        }

        /// <summary>
        /// A known name is fetched by index. An unknown name gets a part-0 read with the same
        /// layout as the log requests.
        /// </summary>
        public bool RequestDataFile(string name)
        {
            foreach (StrFile sf in _sdCard.Files)
            {
                if (sf.Name == name)
                {
                    RequestDataFile(_sdCard.Files.IndexOf(sf));
                    return true;
                }
            }
            byte[] buffer = new byte[name.Length + 5];
            buffer[0] = 0x52;
            buffer[1] = (byte)name.Length;
            Encoding.ASCII.GetBytes(name, 0, name.Length, buffer, 2);
            BitConverter.GetBytes((ushort)0).CopyTo(buffer, buffer.Length - 3);
            AddCommandInList(new CommandDevice(buffer));
            return true;
        }

        /// <summary>
        /// Maps the first command byte to its type. Any other value gives None, which SendCommand
        /// refuses to send.
        /// </summary>
        public static TypeCommand GetTypeCommand(byte[] command)
        {
            TypeCommand retVal = TypeCommand.None;
            switch (command[0])
            {
                case 0x56:
                    retVal = TypeCommand.GetVersion;
                    break;
                case 0x54:
                    retVal = TypeCommand.GetTime;
                    break;
                case 0x53:
                    retVal = TypeCommand.SetTime;
                    break;
                case 0x49:
                    retVal = TypeCommand.GetInfoCard;
                    break;
                case 0x46:
                    retVal = TypeCommand.GetFileDescription;
                    break;
                case 0x45:
                    retVal = TypeCommand.DeleteFile;
                    break;
                case 0x52:
                    retVal = TypeCommand.ReadPartFile;
                    break;
                case 0x81:
                    retVal = TypeCommand.GetCameraParametrs;
                    break;
                case 0x83:
                    retVal = TypeCommand.SetCameraParametrs;
                    break;
                case 0x90:
                    retVal = TypeCommand.GetFotoWhisParametrs;
                    break;
                case 0xC0:
                    retVal = TypeCommand.GetInfoDevice;
                    break;
                case 0xc1://запрос настроек
                    retVal = TypeCommand.GetSettings;
                    break;
                case 0xc2://изменение настроек
                    retVal = TypeCommand.SetSettings;
                    break;
                case 0xc3:// "запрос количества радиоустройств
                    retVal = TypeCommand.GetRadioDevice;
                    break;
                case 0xC5:// Сброс в программирование
                    retVal = TypeCommand.ResetForSetProg;
                    break;
            }
            return retVal;
        }

        public override string ToString()
        {
            return GetType() + ", HW = " + _verHW + ", SW = " + _verSW + ", Status Clock = " + _statusClock + ", SW1 = " + _verSW1 + ", SW2 = " + _verSW2 + ", SW3 = " + _verSW3 + ", ser.num. = " + BitConverter.ToString(BitConverter.GetBytes(_serNum));
        }

        /// <summary>
        /// Queues camera-parameter commands, then the photo command. The reply to that last command
        /// is collected as a JPEG in `_ms`. Every array ends with a zero slot that SendCommand
        /// turns into the checksum.
        /// </summary>
        public void RequestFotoFromCamera(byte jpeg, TimeLabel tmLabel)
        {
            byte count = 0;
            byte[] labelText;
            byte[] CmdFsJpeg = { 0x83, 0x07, V64ToByte(0), 0 };
            AddCommandInList(new CommandDevice(CmdFsJpeg));
            if (tmLabel == TimeLabel.None)
            {
                byte[] CmdTextLabel = { 0x83, 0x05, V64ToByte(0), 0 };
                AddCommandInList(new CommandDevice(CmdTextLabel));
            }
            else
            {
                // This format is always 17 characters, so the text command is 21 bytes: three
                // header bytes, 17 text bytes and the checksum slot.
                labelText = Encoding.ASCII.GetBytes(DateTime.Now.ToString("dd.MM.yy HH:mm:ss"));
                count = (byte)labelText.Length;
                byte[] CmdTextLabel = new byte[count + 4];
                CmdTextLabel[0] = 0x83;
                CmdTextLabel[1] = 0x05;
                CmdTextLabel[2] = V64ToByte(count);
                Array.Copy(labelText, 0, CmdTextLabel, 3, count);
                AddCommandInList(new CommandDevice(CmdTextLabel));
            }
            switch (tmLabel)
            {
                case TimeLabel.LeftTop:
                    byte[] CmdtLblPosLT = { 0x83, 0x04, V64ToByte(0), V64ToByte(0), V64ToByte(15), V64ToByte(0), 0 };
                    AddCommandInList(new CommandDevice(CmdtLblPosLT));
                    break;
                case TimeLabel.RightTop:
                    // Right-aligns the label using the screen width from the camera reply.
                    // Example: 40 columns minus 17 characters gives column 23, sent as V64 'N'.
                    byte[] CmdtLblPosRT = { 0x83, 0x04, V64ToByte(0), V64ToByte((byte)(_countCharacters - count)), V64ToByte(15), V64ToByte(0), 0 };
                    AddCommandInList(new CommandDevice(CmdtLblPosRT));
                    break;
                case TimeLabel.LeftBottom:
                    // Bottom rows use the line count minus 2.
                    byte[] CmdtLblPosLB = { 0x83, 0x04, V64ToByte((byte)(_countLines - 2)), V64ToByte(0), V64ToByte(15), V64ToByte(0), 0 };
                    AddCommandInList(new CommandDevice(CmdtLblPosLB));
                    break;
                case TimeLabel.RightBottom:
                    byte[] CmdtLblPosRB = { 0x83, 0x04, V64ToByte((byte)(_countLines - 2)), V64ToByte((byte)(_countCharacters - count)), V64ToByte(15), V64ToByte(0), 0 };
                    AddCommandInList(new CommandDevice(CmdtLblPosRB));
                    break;
            }
            byte[] CmdFotoWhis = { 0x90, jpeg, 0x00 };
            AddCommandInList(new CommandDevice(CmdFotoWhis));
        }

        /// <summary>
        /// Clears the queue and enters SetProg. It then queues, for each of the three images, its
        /// ASCII marker followed by its 133-byte blocks. The tick is paused while the queue is
        /// rebuilt. The upload actually starts when the port-scan branch of the tick opens a port
        /// and sends the first marker.
        /// </summary>
        public void SetInternalProgramm(byte[] bmega32a1, byte[] bxmega128d31, byte[] bmega328p1)
        {
            tmrSendBreak = true;
            _commandList.Clear();
            _currentCommandType = TypeCommand.SetProg;

            List<byte[]> lb = new List<byte[]>();

            lb.Add(Encoding.ASCII.GetBytes("mega32a1"));
            SplitArrToCommand(bmega32a1, lb);

            lb.Add(Encoding.ASCII.GetBytes("xmega128d31"));
            SplitArrToCommand(bxmega128d31, lb);

            lb.Add(Encoding.ASCII.GetBytes("mega328p1"));
            SplitArrToCommand(bmega328p1, lb);

            foreach (byte[] t in lb)
            {
                lock (_commandList)
                {
                    _commandList.Add(new CommandDevice(t));
                }
            }
            Thread.Sleep(3000); // без этого не работает после переключения вкладок
            tmrSendBreak = false;
        }

        /// <summary>
        /// Empties the queue and returns to idle, so the tick resumes normal polling.
        /// </summary>
        public void StopSetInternalProgramm()
        {
            tmrSendBreak = true;
            lock (_commandList)
            {
                _commandList.Clear();
            }
            _currentCommandType = TypeCommand.None;
            tmrSendBreak = false;
        }

        /// <summary>
        /// Cuts an image into 133-byte blocks: 0x01, the block number from 1, its bitwise
        /// complement, 128 data bytes and a 2-byte CRC. Example: 300 bytes gives 3 blocks, the
        /// third holding 44 bytes followed by 84 zero bytes. Numbering restarts for every image,
        /// and the byte cast wraps block 256 to 0.
        /// </summary>
        private void SplitArrToCommand(byte[] image, List<byte[]> lb)
        {
            int k = image.Length / 128;
            if (image.Length % 128 > 0)
                k++;
            byte[] b;
            for (int i = 0; i < k; i++)
            {
                b = new byte[133];
                b[0] = 0x01;
                b[1] = (byte)(i + 1);
                b[2] = (byte)(b[1] ^ 0xff);
                Array.Copy(image, i * 128, b, 3, Math.Min(128, image.Length - i * 128));
                AddCRC16(ref b);
                lb.Add(b);
            }
        }

        /// <summary>
        /// Produces the same seven-byte order that DateTimeFromBcd reads, with the weekday in byte
        /// 3 counted from Sunday as 0. Example: 45 seconds becomes 0x45.
        /// </summary>
        public byte[] DateTimeToBcd(DateTime dt)
        {
            byte[] bcd = new byte[] { 0, 0, 0, 0, 0, 0, 0 };
            bcd[0] = (byte)((dt.Second / 10 << 4) + dt.Second % 10);
            bcd[1] = (byte)((dt.Minute / 10 << 4) + dt.Minute % 10);
            bcd[2] = (byte)((dt.Hour / 10 << 4) + dt.Hour % 10);
            bcd[3] = (byte)((((int)dt.DayOfWeek) / 10 << 4) + (int)dt.DayOfWeek % 10);
            bcd[4] = (byte)((dt.Day / 10 << 4) + dt.Day % 10);
            bcd[5] = (byte)((dt.Month / 10 << 4) + dt.Month % 10);
            bcd[6] = (byte)((dt.Year % 100 / 10 << 4) + dt.Year % 10);
            return bcd;
        }

        /// <summary>
        /// Supplied by the caller. Both internal upload triggers, a confirmed timeout and a queued
        /// 0xc5 command while disconnected, read these fields.
        /// </summary>
        public byte[] FirmwareMega32a1, FirmwareXmega128d31, FirmwareMega328p1;
    }
}
