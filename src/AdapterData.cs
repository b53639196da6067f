namespace VoodooTools {
    /// <summary>
    /// One card of MasterForm's adapter table: its name, chip, chip count and AA choices. A struct,
    /// so that MasterForm fills each slot of its array in place.
    /// </summary>
    public struct AdapterData {
	public string IdString;
	public int ChipId;
	public int NumChips;
	public int DefaultAaMode;
	public int AaModeEntries;
	public string AaModeString1;
	public string AaModeString2;
	public string AaModeString3;
	public string AaModeString4;
	public string AaModeString5;
	public string AaModeData1;
	public string AaModeData2;
	public string AaModeData3;
	public string AaModeData4;
	public string AaModeData5;
    }
}
