/*
 * Holds a key, arguments and a tick delay that DoTick lowers by one. CanFire is true only at
 * exactly zero, so a delay of 2 fires after two ticks.
 */
using Galsaro;
namespace Galsaro

{
	public class Event
	{
		private string mKey;

		private object[] mArgs;

		private int mDelayTicks;

		public Event (string key, object[] args)
		{
			mKey = key;
			mArgs = args;
			mDelayTicks = 0;
		}

		public Event (string key, object[] args, int delayTicks)
		{
			mKey = key;
			mArgs = args;
			mDelayTicks = delayTicks;
		}

		public void DoTick ()
		{
			mDelayTicks--;
		}

		public bool CanFire ()
		{
			return mDelayTicks == 0;
		}

		public string GetKey ()
		{
			return mKey;
		}

		public object[] GetArgs ()
		{
			return mArgs;
		}
	}

}
