/*
 * Holds a named motif entry with a flag recording whether it is in use.
 */
namespace Real_Designer_Light
{
	/// <summary>
	/// MotifData の概要の説明です。
	/// </summary>
	public class MotifData
	{
		public bool InUse;
		public string MotifName;

		public MotifData()
		{
		}

		
		public void AddMotifMember()
        {

		}

		public void DeleteMotifMember()
		{
			
		}

	}
}
