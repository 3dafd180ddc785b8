// Stand-in for Unity's UnityEngine.WWWForm (not the engine): form fields and files collected for a request.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, byte[]>> fields = new List<KeyValuePair<string, byte[]>>();
		internal readonly List<string> fileNames = new List<string>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, byte[]>(fieldName, Encoding.UTF8.GetBytes(value ?? "")));
			fileNames.Add(null);
		}

		public void AddBinaryData(string fieldName, byte[] contents, string fileName)
		{
			fields.Add(new KeyValuePair<string, byte[]>(fieldName, contents ?? new byte[0]));
			fileNames.Add(fileName);
		}
	}
}
