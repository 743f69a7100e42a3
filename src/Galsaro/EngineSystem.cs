/*
 * Implements the Lifecycle calls on a singleton: Init and Destroy only log begin and end lines,
 * Init always returns true, and Tick does nothing.
 */
using Galsaro;
namespace Galsaro
{
	public class EngineSystem : Singleton<EngineSystem>, Lifecycle
	{
		public bool Init ()
		{
			LoggerSystem.Instance.Info("EngineSystem    init  begin");

			LoggerSystem.Instance.Info("EngineSystem    init  end");
			return true;
		}

		public void Tick (float interval)
		{

		}

		public void Destroy ()
		{
			LoggerSystem.Instance.Info("EngineSystem    destroy  begin");

			LoggerSystem.Instance.Info("EngineSystem    destroy  end");
		}
	}
}
