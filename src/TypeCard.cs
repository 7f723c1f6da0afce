namespace NanoCamReader
{
    //типы карт памяти
    public enum TypeCard 
    {
         /// <summary>
         /// The values are card type codes from the device, covering 0x00 to 0x0F.
         /// </summary>
         UnknownSdCard=     0x00,      //неизвестная sd карта 
         StandartCapacityCardVer1  = 0x01,       //стандартная емкость карты 
         HighCapacityCard =  0x02,      //высокая емкость карты
         StandartCapacityCardVer2 =  0x03,       //стандартная емкость карты     
        
         /// <summary>
         /// Codes 0x04 to 0x0F have named members so that every value the device can report maps to
         /// a defined member.
         /// </summary>
         UnknownSdCard4 = 0x04, //неизвестная карта памяти
         UnknownSdCard5 = 0x05, //неизвестная карта памяти
         UnknownSdCard6 = 0x06, //неизвестная карта памяти
         UnknownSdCard7 = 0x07, //неизвестная карта памяти
         UnknownSdCard8 = 0x08, //неизвестная карта памяти
         UnknownSdCard9 = 0x09, //неизвестная карта памяти
         UnknownSdCard10 = 0x0a, //неизвестная карта памяти
         UnknownSdCard11 = 0x0b, //неизвестная карта памяти
         UnknownSdCard12 = 0x0c, //неизвестная карта памяти
         UnknownSdCard13 = 0x0d, //неизвестная карта памяти
         UnknownSdCard14 = 0x0e, //неизвестная карта памяти
         UnknownSdCard15 = 0x0f, //неизвестная карта памяти
    }
}
