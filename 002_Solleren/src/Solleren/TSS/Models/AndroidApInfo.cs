using Solleren.TSS.Framework;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	public class AndroidApInfo : ApInfo
	{
		public AndroidApInfo()
		{
			// Platform-specific key reader; the rest of the ApInfo behaviour comes from the base
			// class.
			this.apKeyReader = new AndroidApKeyReader();
		}
	}
}
