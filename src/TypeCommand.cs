namespace NanoCamReader
{
    //список комманд
    public enum TypeCommand
    {
        /// <summary>
        /// These values are command codes exchanged with the device, so changing a number breaks
        /// the protocol.
        /// </summary>
        None = 0x00, //неизвестный тип             

        GetFotoWhisParametrs = 0x01, //получить FotoWhisParametrs - скан 
        
        GetVersion = 0x02, //читать версию ПО
        
        GetTime = 0x03,  //читать время с часов реального времени
        SetTime = 0x04,  //установить время часов реального времени
        
        GetInfoCard = 0x05,         //получить информацию о карте памяти

        GetFileDescription = 0x06,  //получить описание файла (имя, дата создания, размер) 
        DeleteFile = 0x07,          //удалить файл     
    
        /// <summary>
        /// A file is read as a series of these requests, one for each 512-byte part.
        /// </summary>
        ReadPartFile = 0x08,        //читать часть файла
        CreateFile = 0x09,          //создать файл   
        WritePartFile = 0x0A,       //записать часть файла
      
        DeviceSearch = 0x0B,        //поиск устройства для связи 

        GetCameraParametrs = 0x0C, //получить настройки камеры
        SetCameraParametrs = 0x0D, //установить настройки камеры

        GetInfoDevice = 0x0E, //выдать информацию о дочернем устройстве

        /// <summary>
        /// The reply holds three bytes: the file count, the number of ports in use, and the hub
        /// count.
        /// </summary>
        GetSettings = 0x0F,      //получить настройки 3 байта {
                                //                             количество файлов, 
                                //                             количество используемых портов, 
                                //                             количество хаба
                                //                           }
        SetSettings = 0x10,     //установить настройки

        GetRadioDevice = 0x11,  //получить информацию об устройтсвах радиоинтерфейса
        
        /// <summary>
        /// Codes 0x76 to 0x7A are used for programming microcontrollers and are kept apart from the
        /// normal command range.
        /// </summary>
        OpenMega32a1 = 0x76,     //подключиться к микроконтроллеру mega memory программирования Atmel
        OpenXmega128d31 = 0x77, //подключиться к микроконтроллеру xmega memory программирования Atmel
        OpenMega328p1 = 0x78,      //подключиться к микроконтроллеру mega324pa memory программирования Atmel

        SetProg = 0x79, //установить устройство в режим программирования

        ResetForSetProg = 0x7A, //перезагрузить ZigBee для программирования
    }
}
