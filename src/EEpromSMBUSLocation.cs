namespace Intel.GALDETRO.Formats.Fru
{
    /// <summary>
    /// The bus path that reaches the FRU EEPROM
    /// </summary>
    public enum EEpromSMBUSLocation
    {
        Primary_AT24C256,
        SecondaryProxyMode,
        EdomSmbus,
        HermonSmbus,
        DevaSysTwoBytesAddress,
        FpgaVcdTwoBytesAddress,
        Primary_AT24C02,
        Secondary_AT24C02,
        Intec
    }
}
