namespace NanoCamReader
{
    //данные для работы с часами реального времени
    //типы меток
    public enum TimeLabel {
        /// <summary>
        /// The positions are separate bits, so several corners can be combined with OR.
        /// </summary>
        None = 0x00, //не проставлена
        LeftTop = 0x01,  //слева вверху
        RightTop = 0x02, //справа вверху
        LeftBottom = 0x04, //слева внизу
        RightBottom = 0x08 //справа внизу
    };


    //состояние часов при проверке
    enum StatusClock {
        /// <summary>
        /// This enum is internal to the assembly, unlike the other status types.
        /// </summary>
        Error = 0,      //ошибка работы часов
        BattaryLow = 1, //низкий заряд батареи
        Ok = 2,         //часы нормально работают
    };

    //статусы связи с устройством
    public enum StatusCommand
    {
        /// <summary>
        /// These values track a command's progress as it is prepared, sent and answered.
        /// </summary>
        New = 0,
        Sended = 1,
        Completed = 2
    }
}
