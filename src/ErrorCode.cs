namespace NanoCamReader
{
    //коды ошибок
    public enum ErrorCode
    {
        Ok = 0,                     //0x00 все хорошо
        /// <summary>
        /// The name length is limited to 64 characters.
        /// </summary>
        ErrFileNameLength = 1,      //0x01 длина имени файла более 64 символов
        ErrFileNameFormat = 2,      //0x02 изображение не найдены
        FileNotFound = 3,           //0x03 фаил не найден
        PartFileNotFound = 4,       //0x04 фаил не найден
        ErrGettingCluster = 5,      //0x05 ошибка при получении кластера размером в 512 байт
        ErrReadSdCard = 6,          //0x06 ошибка при чтении карты памяти
        FileAlreadyExists = 7,      //0x07 фаил уже существует

        /// <summary>
        /// This code marks the end of a cluster chain, not a failure.
        /// </summary>
        EndClasterChain = 8,        //0x08 последний кластер цепочки

        ErrRtc = 9,                 //0x09 ошибка работы с часами реального времени

        /// <summary>
        /// A file read or write is still in progress, so the request can be repeated later.
        /// </summary>
        FileWaite = 10,              //0x0A, ошибка записи или чтения файла, осуществляется запись или чтение

        /// <summary>
        /// The card does not have enough free space to write the file.
        /// </summary>
        DiskSpaceFail = 11,         //0x0B  не хвататет дискового пространства для записи файла


    }
}
