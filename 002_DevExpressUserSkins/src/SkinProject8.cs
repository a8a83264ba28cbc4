namespace DevExpress.UserSkins
{
	public class SkinProject8
	{
		public SkinProject8()
		{
		}
		public string[] SkinInfo1
		{
			get
			{
				// Each read builds a fresh two-element array, so caller changes never reach later
				// reads.
				string[] arr = new string[2];
				arr[0] = "Sage 2017";
				arr[1] = "sage 2017.";
				return arr;
			}
		}
	}
}
