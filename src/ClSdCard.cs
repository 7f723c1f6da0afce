using System;
using System.Collections.Generic;

namespace NanoCamReader
{
    //карта памяти
    //Sd-карта быстрого доступа
    public class ClSdCard
    {
        //тип карты
        private TypeCard _type;
        //версия фаил система
        private bool _fat32;
        //количество байт на сектор
        private ushort _bytesPerSector; 
        //количество секторов на кластер
        private ushort _sectorPerCluster; 
        //количество кластеров
        private uint _totalClasters;
        //количество свободных кластеров
        private uint _freeClasters;

        //файлы на карте памяти
        private List<StrFile> _files;

        //конструктор
        public ClSdCard(TypeCard type, bool fat32, ushort bytesPerSector, ushort sectorPerCluster, uint totalClasters, uint freeClasters)
        {
            _type = type;
            _fat32 = fat32;
            _bytesPerSector = bytesPerSector; //512
            _sectorPerCluster = sectorPerCluster; //64, 32, 16, 8, 4, 2, 1
            _totalClasters = totalClasters;
            _freeClasters = freeClasters;

            // The file list starts empty and is filled by the caller through Files.
            _files = new List<StrFile>();
        }

        //тип карты
        public TypeCard Type
        {
            get { return _type; }
        }

        //фаил система
        public bool Fat32
        {
            get { return _fat32; }
        }

        //общий размер карты
        public ulong TotalBytes
        {
            // Card size is bytes per sector times sectors per cluster times clusters. For example,
            // 512 * 64 * 1000 = 32,768,000 bytes. The arithmetic is done in ulong, so cards over
            // 4 GiB keep their size.
            get { return ((ulong)_bytesPerSector * (ulong)_sectorPerCluster * _totalClasters); }
        }

        //свободный размер карты
        public ulong FreeBytes
        {
            // Free space uses the same formula with the free cluster count, so it is never larger
            // than TotalBytes for the same card.
            get { return ((ulong)_bytesPerSector * (ulong)_sectorPerCluster * _freeClasters); }
        }

        //спиок файлов
        public List<StrFile> Files
        {
            get { return _files; }
        }

        //информация о карте
        public override string ToString()
        {
            // This text is for display. Each field goes on its own line, and the file system shows
            // as either "FAT 32" or "FS None".
            return
                "Тип : " + _type + " " + (_fat32 ? "FAT 32" : "FS None") +
                " \r\nКоличество байт на сектор : " + _bytesPerSector +
                " \r\nКоличество секторов на кластер : " + _sectorPerCluster +
                " \r\nОбщее количество кластеров : " + _totalClasters +
                " \r\nКоличество свободных кластеров : " + _freeClasters +
                " \r\nКоличество файлов : " + _files.Count;
        }
    }
}
