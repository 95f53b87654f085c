/// <summary>
/// The untyped face of a ConfigHandler&lt;T&gt; singleton, as ModuleManager keeps it.
/// </summary>
public interface IConfigHandler
{
	void ChangeLanguage();
}
