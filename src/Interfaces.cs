/// <summary>
/// What a level's switch calls on the object it drives.
/// </summary>
public interface IButton
{
	void SetButtonReceiver(bool pState);
}

public interface IDeactiveVehicle
{
	void DeactivateVehicle();
}

public interface IExplosionDamage
{
	void MakeDestruction();
}
