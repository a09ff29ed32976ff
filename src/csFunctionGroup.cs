/// <summary>
/// The kinds the gun scripts choose between.
/// </summary>
public class csFunctionGroup {

	public enum DimissionState
	{
		_2D,
		_3D,
	}

	public enum BulletKind
	{
		Normal,
		Explosive,
	}
}
