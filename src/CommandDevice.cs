using System;

namespace NanoCamReader
{
    //Команда на устройство, заготовленная перед выполнением 
    public class CommandDevice
    {
        //буфер для команды
        public byte[] Buf;

        //тип команды
        private TypeCommand _type;

        //статус команды
        public StatusCommand Status;

        //конструктор
        public CommandDevice(byte[] buf)
        {
            // The command type is fixed once, from the buffer content at construction, so later
            // changes to Buf do not change Type.
            Buf = buf;
            _type = FotoExpress.GetTypeCommand (buf);
            // Every command starts as New and moves through Sended to Completed.
            Status = StatusCommand.New;
        }

        //тип команды
        public TypeCommand Type
        {
            get { return _type;}
        }

    }
}
