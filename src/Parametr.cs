namespace NanoCamReader
{
    //перечень параметров
    public enum Parametr
    {
        /// <summary>
        /// The values are sent to the device as parameter numbers, so they must not be renumbered.
        /// </summary>
        NumVersion = 0,         //номер прошивки

        Opportunities1 = 1,     //возможности камеры
        Opportunities2 = 2,     //возможности камеры

        SettingsCam = 3,        //настойки полей
        SettingsLine1 = 4,      //настойки полей 1
        TextLine1 = 5,          //текст полей 1
        SettingsLine2 = 6,      //настойки полей 2
        TextLine2 = 7,          //текст полей 2
        TextComment = 8,        //текст комментария

        /// <summary>
        /// This value means no parameter is selected.
        /// </summary>
        None = 0xFF
    }
}
