/*
 * Reports the platform name "editor" through the overridden name method.
 */
namespace UnityEngine.Advertisements
{
	internal class DeviceInfoEditor : DeviceInfoPlatform
	{
		public DeviceInfoEditor()
		{
		}
		public override string name()
		{
			return "editor";
		}
	}
}
