/// <summary>
/// Kitchen machine kinds, with an extra unSelected value.
/// </summary>
public enum Matchine_type
{
	ColaMatchine,
	MakingTable,
	FryingPan,
	Attemperator,
	unSelected
}
