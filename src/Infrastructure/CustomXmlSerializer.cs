/*
 * Writes an object of type T to an XML file and reads it back, using the file path and text
 * encoding fixed at construction.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace DesktopCapture.Infrastructure
{
	/// <summary>ファイルを指定してXMLの読み書きを行う</summary>
	/// <typeparam name="T">対象の型</typeparam>
	internal class CustomXmlSerializer<T>
	{
		/// <summary>
		/// A single serializer is built per instance and reused for every read and write.
		/// </summary>
		private readonly XmlSerializer _serializer = new XmlSerializer(typeof(T));
		private readonly Encoding _encoding;

		/// <summary>ファイルパス</summary>
		public string FilePath { get; private set; }

		public CustomXmlSerializer(string filePath, Encoding encoding)
		{
			FilePath = filePath;
			_encoding = encoding;
		}

		/// <summary>ファイルに書き込む</summary>
		public void Serialize(T value)
		{
			// The file is always overwritten as a whole, not appended to.
			using (var writer = new StreamWriter(FilePath, false, _encoding))
			{
				_serializer.Serialize(writer, value);
			}
		}

		/// <summary>ファイルから読み込む</summary>
		public T Deseriaize()
		{
			// The file must already exist; StreamReader throws FileNotFoundException when it does
			// not. The result is cast back to T.
			using (var reader = new StreamReader(FilePath, _encoding))
			{
				return (T)_serializer.Deserialize(reader);
			}
		}
	}
}
