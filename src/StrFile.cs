using System;
using System.Collections.Generic;
using System.Text;

namespace NanoCamReader
{
    //стркутура с информацией о файле
    public class StrFile
    {
        //размер файла
        private uint _size;
        //имя файла
        public string Name;

        //фаил целиком
        public byte[] ArrBytes;

        //массив считанный частями
        public byte[] ArrParts;

        //дата создания файла
        public DateTime CreatedTime;

        //атрибуты файла
        public byte Atributs;

        //конструктор
        public StrFile()
        {
            // 1700-01-01 marks a creation date that has not been set yet.
            CreatedTime = new DateTime(1700, 1, 1);  
        }

        //размер файла в байтах
        public uint Size
        {
            get { return _size; }
            set 
            { 
                //размер заголовка 5 байт
                //размер посылки 512 байт
                //ограничение прошивки на размер посылки в 512 байт

                _size = value;
                // Setting Size reallocates both buffers, so any data or part flags received before
                // are discarded.
                ArrBytes = new byte[_size];
                // There is one flag per 512-byte part, rounded up. For example, a size of 1025
                // gives 3 parts, 1024 gives 2, and 0 gives 0.
                ArrParts = new byte[Size % 512 == 0 ? Size / 512 : Size / 512 + 1];
            }
        }      

        //получить команды на чтение
        public List<CommandDevice> GetCommandsDevice()
        {
            
            List<CommandDevice> arrCommandsDevice = new List<CommandDevice>();

            // No commands are built for an empty file or an empty name, and the caller gets an
            // empty list.
            if (_size>0 && Name.Length>0){
                // The part index sent is a ushort, so at most 65536 parts are asked for.
                for (int i = 0; i < ArrParts.Length && i <= ushort.MaxValue; i++)
                {
                        // The layout is 1 code byte, 1 name-length byte, the name, and 3 trailing
                        // bytes. For example, a 5-character name gives a 10-byte buffer.
                        byte[] b = new byte[Name.Length + 5];
                        b[0] = 82;    
                        // The length is stored in one byte, so it only holds names of up to 255
                        // characters.
                        b[1] = (byte)Name.Length;
                        // ASCII encoding replaces non-ASCII characters with '?'.
                        Encoding.ASCII.GetBytes(Name, 0, Name.Length, b, 2);
                        // The 2-byte part index goes at n+2 and n+3 in the machine's byte order,
                        // and the last byte stays zero. For a 5-character name, the index is at
                        // bytes 7 and 8.
                        BitConverter.GetBytes((ushort)i).CopyTo(b, b.Length-3); 
                        arrCommandsDevice.Add(new CommandDevice(b));
                }    
            }

            return arrCommandsDevice;
        }

        //проверить все ли части файла получены 
        public bool IsAllBytes()
        {
            //проверить весь массив 

            uint count = 0;
            // Any nonzero entry counts as a received part. A file with no parts counts as
            // complete.
            foreach (byte b in ArrParts)
            {
                if (b != 0)
                {
                    count++;
                }
            }

            if (count == ArrParts.Length)
            {
                return true;
            }
            else
            {
                return false;
            }
        }



    }
}
