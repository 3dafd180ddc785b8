// Stand-in for Unity's Texture, Texture2D and Sprite (not the engine): sizes read from image data, blank pixels, PNG output.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Texture : Object
	{
		protected int mWidth;
		protected int mHeight;

		public virtual int width { get { return mWidth; } }
		public virtual int height { get { return mHeight; } }
	}

	// Nothing renders here, so pixels are not kept: a texture is black (what reading an unrendered
	// screen gives), and LoadImage takes only the size of the image it is handed.
	public sealed class Texture2D : Texture
	{
		TextureFormat mFormat;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			mWidth = width;
			mHeight = height;
			mFormat = textureFormat;
		}

		public TextureFormat format { get { return mFormat; } }

		// True for PNG or JPEG data, whose size the texture takes; false leaves it as it was.
		public bool LoadImage(byte[] data)
		{
			int w, h;
			if (!ReadImageSize(data, out w, out h)) return false;
			mWidth = w;
			mHeight = h;
			mFormat = TextureFormat.RGBA32;
			return true;
		}

		public void Compress(bool highQuality) { }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			bool alpha = mFormat != TextureFormat.RGB24;
			int bpp = alpha ? 4 : 3;
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				byte[] row = new byte[1 + mWidth * bpp];
				for (int y = 0; y < mHeight; y++)
				{
					if (alpha) for (int i = 4; i < row.Length; i += 4) row[i] = 255;
					z.Write(row, 0, row.Length);
				}
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] ihdr = new byte[13];
			PutInt(ihdr, 0, mWidth);
			PutInt(ihdr, 4, mHeight);
			ihdr[8] = 8;
			ihdr[9] = (byte)(alpha ? 6 : 2);
			WriteChunk(png, "IHDR", ihdr);
			WriteChunk(png, "IDAT", raw.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static bool ReadImageSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d == null) return false;
			if (d.Length >= 24 && d[0] == 137 && d[1] == 80 && d[2] == 78 && d[3] == 71)
			{
				w = GetInt(d, 16);
				h = GetInt(d, 20);
				return w > 0 && h > 0;
			}
			if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < d.Length)
				{
					if (d[i] != 0xFF) { i++; continue; }
					byte marker = d[i + 1];
					if (marker == 0xFF) { i++; continue; }
					int len = (d[i + 2] << 8) | d[i + 3];
					bool sof = marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC;
					if (sof)
					{
						h = (d[i + 5] << 8) | d[i + 6];
						w = (d[i + 7] << 8) | d[i + 8];
						return w > 0 && h > 0;
					}
					i += 2 + len;
				}
			}
			return false;
		}

		static int GetInt(byte[] d, int at) { return (d[at] << 24) | (d[at + 1] << 16) | (d[at + 2] << 8) | d[at + 3]; }
		static void PutInt(byte[] d, int at, int v)
		{
			d[at] = (byte)(v >> 24); d[at + 1] = (byte)(v >> 16); d[at + 2] = (byte)(v >> 8); d[at + 3] = (byte)v;
		}

		static void WriteChunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			PutInt(head, 0, data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = Crc(0xFFFFFFFFu, head, 4, 4);
			crc = Crc(crc, data, 0, data.Length) ^ 0xFFFFFFFFu;
			byte[] tail = new byte[4];
			PutInt(tail, 0, (int)crc);
			s.Write(tail, 0, 4);
		}

		static uint Crc(uint crc, byte[] d, int start, int count)
		{
			for (int i = start; i < start + count; i++)
			{
				crc ^= d[i];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
			}
			return crc;
		}
	}

	public sealed class Sprite : Object
	{
		Texture2D mTexture;
		Rect mRect;
		Vector2 mPivot;

		Sprite() { }

		public Texture2D texture { get { return mTexture; } }
		public Rect rect { get { return mRect; } }
		// In pixels from the rect's bottom-left corner, as Unity reports it.
		public Vector2 pivot { get { return mPivot; } }

		// pivot is given as a fraction of the rect (0,0 = bottom left).
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			if (texture == null) return null;
			Sprite s = new Sprite();
			s.mTexture = texture;
			s.mRect = rect;
			s.mPivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
			return s;
		}
	}
}
