/// <summary>
/// A bool shared by reference.
/// </summary>
public class BoolObject
{
	public bool result;

	public BoolObject(bool result)
	{
		this.result = result;
	}
}
