namespace WowFontChanger
{
	public partial class App
	{
	}
}
