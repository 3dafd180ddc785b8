/*
 * Loads an image from a URL into a UI sprite, backed by an on-disk cache that maps server URLs to
 * saved files. LazyLoader.SetAsset asks ImageCaacheData for a local path and sends an
 * ImageLoadRequest for either that file or the server URL. The request decodes the downloaded
 * bytes into a sprite, stores the bytes in the cache and calls OnImageLoaded. OnImageLoaded
 * updates LoaderStatus and hides the loading animation. ImageCaacheData keeps its index as XML
 * under the persistent data path and writes it after each change.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System;
using GarsaVik.Asset;
using GarsaVik;

public interface ILazyLoader
{
	void OnImageLoaded(bool success, Sprite sprite);
}
		
public class LazyLoader : AssetParser, ILazyLoader
{
	public enum ImageLoadStatus { REQUESTING, LOADED, FAILED, NONE }

	public GameObject _SpriteAnimationGO;
		
	public UI2DSprite _Sprite;
	
	public string _ImageURL;
	
	private ImageLoadRequest mLoader;
	
	public ImageLoadStatus LoaderStatus = ImageLoadStatus.NONE;
	
	public UIButton _AvatarButton;

	public UIToggle _AvatarToggle;
	
	public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
    {
        
    }
	
	public override void SetAsset<T>(T target, params object[] dataList)
    {
        if(_SpriteAnimationGO != null)
		{
			_SpriteAnimationGO.SetActive(true);
		}
		
		if(dataList != null && dataList.Length > 0)
		{
			if(dataList[0] is string)
			{
				// A repeat call with the same URL already loaded or in flight returns early. A
				// failed or never-started load is requested again.
				if(LoaderStatus == ImageLoadStatus.LOADED || LoaderStatus == ImageLoadStatus.REQUESTING)
				{
					if(_ImageURL != null && _ImageURL.Equals((string)dataList[0]))
					{
						if(LoaderStatus == ImageLoadStatus.LOADED && _SpriteAnimationGO != null)
						{
							_SpriteAnimationGO.SetActive(false);
						}
						return;
					}
				}
				_ImageURL = (string) dataList[0];
				var localPath = string.Empty;
				if(ImageCaacheData.Instance.GetLocalPath(_ImageURL, out localPath))
				{
					mLoader = ImageLoadRequest.LoadImage(localPath, this);
				}
				else
				{
					mLoader = ImageLoadRequest.LoadImage(_ImageURL, this);
				}
				mLoader.SendReq();
				LoaderStatus = ImageLoadStatus.REQUESTING;
				
				// Optional extras, applied only when a new request is sent: a click delegate for
				// the avatar button and a startsActive flag for the toggle.
				if(dataList.Length >= 2)
				{
					if(_AvatarButton != null && dataList[1] is EventDelegate)
					{
						(dataList[1] as EventDelegate).AttachTo(_AvatarButton.onClick);
					}
					if(_AvatarToggle != null && dataList.Length > 2 && dataList[2] is bool)
					{
						_AvatarToggle.startsActive = (bool) dataList[2];
					}
				}
				
				
			}
		}
    }
	
	public override void DeInit(){}

    public override void Reset(){}
	
	/// <summary>
	/// Callback from ImageLoadRequest. The loading animation is hidden on both success and failure,
	/// and a null sprite keeps the previous one.
	/// </summary>
	public void OnImageLoaded(bool success, Sprite sprite)
	{
		if(success)
		{
			LoaderStatus = ImageLoadStatus.LOADED;
			if(_Sprite != null && sprite != null)
			{
				_Sprite.sprite2D = sprite;
			}
		}
		else
		{
			LoaderStatus = ImageLoadStatus.FAILED;
		}
		if(_SpriteAnimationGO != null)
		{
			_SpriteAnimationGO.SetActive(false);
		}
	}
}

public class ImageLoadRequest : GarsaVik.NetworkServices.HTTPService.HTTPRequest
{
	private ILazyLoader mLazyLoader;
	private string mImageUrl = string.Empty;

	/// <summary>
	/// Image downloads use zero retries, with logging and data collection switched off.
	/// </summary>
	protected override int RetryAttemptsCount
	{
		get { return 0; }
	}

	public override string SERVER_URL
	{
		get { return mImageUrl; }
	}

	public override string REQUEST_METHOD
	{
		get { return string.Empty; }
	}

	public override GarsaVik.NetworkServices.HTTPService.RequestProperty REQUEST_PROPERTY
	{
		get { return GarsaVik.NetworkServices.HTTPService.RequestProperty.PAR_CONTENT_DOWNLOAD; }
	}

	protected override bool AllowLogging
	{
		get { return false; }
	}

	protected override bool AllowDataCollection
	{
		get { return false; }
	}

	public static ImageLoadRequest LoadImage(string url, ILazyLoader loader)
	{
		// The request is a ScriptableObject, so it is created through CreateInstance and then
		// configured as a GET.
		var request = ScriptableObject.CreateInstance<ImageLoadRequest>();
		request.Initialize(GarsaVik.NetworkServices.HTTPService.RequestType.GET, GarsaVik.NetworkServices.HTTPService.HttpRequestPriority.DEFAULT);
		request.mImageUrl = url;
		request.mLazyLoader = loader;
		return request;
	}

	public override bool ProcessReseponse(WWW wwwData, out HTTPResponse response)
	{
		response = null;
		if(wwwData.bytesDownloaded > 0)
		{
			// The 2x2 texture is only a starting size, since LoadImageIntoTexture resizes it to
			// the downloaded image. The sprite's pivot is the bottom-left corner.
			var texture = new Texture2D(2, 2);
			wwwData.LoadImageIntoTexture(texture);
			texture.Compress(true);
			var sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
			if(sprite != null)
			{
				// The raw downloaded bytes, not the compressed texture, are cached under the
				// request URL.
				ImageCaacheData.Instance.AddImageToCache(mRequestData.Url, wwwData.bytes);
				mLazyLoader.OnImageLoaded(true, sprite);
			}
			else
			{
				mLazyLoader.OnImageLoaded(false, null);
			}
		}
		else
		{
			mLazyLoader.OnImageLoaded(false, null);
		}
		// Returns true with a null response in every case; success or failure reaches the loader
		// only through OnImageLoaded.
		return true;
	}
}

public class ImageCacheItem
{
	public string ServerURL;
	public string LocalURI;
	public int ImageID;
	public long CreatedTS;
	public long LastAccessedTS;
}

[Serializable]
public class ImageCaacheData
{
	[XmlIgnore]
	private const string FileName = "ImgChacheData";
	private const string URI = "CacheData";
	private const string Extension = "garsaVik";

	public static ImageCaacheData mInstance;

	public List<ImageCacheItem> ImageCacheDataCollection;

	private static string FilePath
	{
		get { return Path.Combine(FileURI, FileName + "." + Extension); }
	}

	private static string FileURI
	{
		get { return Path.Combine(Application.persistentDataPath, URI); }
	}

	/// <summary>
	/// Loads the index on first use and writes it straight back, so the index file exists after the
	/// first access.
	/// </summary>
	public static ImageCaacheData Instance
	{
		get
		{
			if(mInstance == null)
			{
				mInstance = LoadConfig();
				mInstance.SaveData();
			}
			return mInstance;
		}
	}

	/// <summary>
	/// A missing file yields an empty index. An unreadable one causes the whole cache directory to
	/// be deleted before starting empty.
	/// </summary>
	private static ImageCaacheData LoadConfig()
	{
		if(File.Exists(FilePath))
		{
			try
			{
				return JalvabexUtils.ReadXML<ImageCaacheData>(FilePath);
			}
			catch(Exception e)
			{
				JalvabexUtils.LogCriticalError("Cleared Image Cache Data Due to Exception : " + e.Data);
				CleanAllData();
			}
		}
		var cacheData = new ImageCaacheData();
		cacheData.ImageCacheDataCollection = new List<ImageCacheItem>();
		return cacheData;
	}

	public static void CleanAllData()
	{
		try
		{
			if(Directory.Exists(FileURI))
			{
				Directory.Delete(FileURI, true);
			}
		}
		catch(Exception)
		{
			JalvabexUtils.LogCriticalError("Exception While Removing all files");
		}
	}

	public bool ImageAvaialble(string url)
	{
		return ImageCacheDataCollection != null && ImageCacheDataCollection.Exists(x => x.ServerURL.Equals(url) || x.LocalURI.Equals(url));
	}

	public bool AddImageToCache(string url, byte[] sprite)
	{
		if(ImageCacheDataCollection == null)
		{
			ImageCacheDataCollection = new List<ImageCacheItem>();
		}
		// A URL already recorded, whether as server URL or local path, is not written again.
		if(ImageAvaialble(url))
		{
			return false;
		}
		var localUrl = string.Empty;
		if(WriteToFile(sprite, out localUrl))
		{
			var item = new ImageCacheItem();
			item.ServerURL = url;
			item.LocalURI = localUrl;
			item.CreatedTS = DateTime.Now.Ticks;
			ImageCacheDataCollection.Add(item);
			SaveData();
			return true;
		}
		return false;
	}

	public bool GetLocalPath(string serverUrl, out string localUrl)
	{
		localUrl = string.Empty;
		if(ImageAvaialble(serverUrl))
		{
			// Only ServerURL is matched here.
			var item = ImageCacheDataCollection.Find(x => x.ServerURL.Equals(serverUrl));
			if(item != null)
			{
				item.LastAccessedTS = DateTime.Now.Ticks;
				SaveData();
				localUrl = "file://" + FileURI + item.LocalURI;
				return true;
			}
		}
		return false;
	}

	private bool WriteToFile(byte[] sprite, out string localurl)
	{
		// The file is named by the next image id. If the write fails, false is returned and the
		// out value is left as the full, unused path.
		localurl = Path.Combine(FileURI, GetImageId().ToString()) + "." + Extension;
		if(JalvabexUtils.WriteAllBytes(sprite, localurl))
		{
			localurl = localurl.Replace(FileURI, string.Empty);
			SaveData();
			return true;
		}
		return false;
	}

	private int GetImageId()
	{
		if(ImageCacheDataCollection != null)
		{
			// Ids are the entry count plus one, so an index holding 2 entries names the next file
			// 3.
			return ImageCacheDataCollection.Count + 1;
		}
		return 1;
	}

	private void SaveData()
	{
		JalvabexUtils.WriteXML<ImageCaacheData>(this, FilePath);
	}
}
