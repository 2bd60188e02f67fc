/// <summary>
/// When a button-driven object takes the camera: on pressing, on releasing, or both.
/// </summary>
public enum ZOOMTYPE
{
	ON,
	OFF,
	ALWAYS
}

public enum PlatformType
{
	LOOP,
	ONEWAY
}

/// <summary>
/// The settings slider's steps 0 to 3, in the order of the QUALITY_* terms.
/// </summary>
public enum QUALITY
{
	LOW,
	NORMAL,
	HIGH,
	VERYHIGH
}

public enum FAILREASON
{
	KILL
}
