/*
 * Holds one registry setting's title, key, option prompts and data, plus its default and current
 * option and a changed flag.
 */
namespace VoodooTools {
    public class RegEntryData {
	public string KeyTitle;
	public string RegKey;
	public int KeyType;
	public int NumberOfOptions;
	public int SubKeyIndex;
	public string ChipType;
	public string[] Prompts;
	public string[] Data;
	public int DefaultIndex;
	public string ValueInReg;
	public int currentIndex;
	public bool Changed;
	/// <summary>
	/// A value of -1 in DefaultIndex or currentIndex means no option.
	/// </summary>
	public RegEntryData() {
	    DefaultIndex = -1;
	    ValueInReg = "";
	    currentIndex = -1;
	    Changed = false;
	}
    }
}
