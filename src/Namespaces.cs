namespace Valdavio
{
	internal static class ValdavioNamespace
	{
	}
}

namespace Cyrifen.TimeManagerEngine
{
	internal static class CyrifenTimeManagerEngineNamespace
	{
	}
}

namespace TimeManagerEngine.GlobalData
{
	internal static class GlobalDataNamespace
	{
	}
}

namespace TimeManagerEngine.Localization
{
	internal static class LocalizationNamespace
	{
	}
}

namespace wq.Example.Tween
{
	internal static class TweenExampleNamespace
	{
	}
}

namespace PriveliaGames
{
	internal static class PriveliaGamesNamespace
	{
	}
}

namespace NewClientConnection
{
	internal static class NewClientConnectionNamespace
	{
	}
}
