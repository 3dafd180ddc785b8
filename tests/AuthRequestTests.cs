/*
 * Both tests start the scene, send one request, and poll frames with Frames.Until until the
 * listener has stored the response, whose true result the test requires. They then check the URL
 * the request was built with, its JSON body, and the status the response reports.
 */
using GarsaVik.LocationService;
using GarsaVik.NetworkServices.HTTPService;
using HttpRefactoring;
using SimpleJSON;
using UnityEngine;
using Xunit;

// HttpRefactoring.AuthRequest builds the auth server's
// URL and body, with the location that LocationManager hands to the listener, and its error path.
public class AuthRequestTests
{
	[Fact]
	public void AppLaunchRequestCarriesTheSavedLocationToTheAuthServer()
	{
		using (Game game = new Game())
		{
			game.Start(TempConfig.SceneName);
			// The saved coordinates are what LocationManager passes to the callback below; 12.5
			// and -7.25 must come back in the body as the strings 12.500000 and -7.250000.
			PlayerPrefs.SetFloat(Constants.LATITUDE, 12.5f);
			PlayerPrefs.SetFloat(Constants.LONGITUDE, -7.25f);
			AppLaunchRequest request = null;
			HTTPResponse response = null;

			// What SplashSceneManager.GpsListner does with the location.
			LocationManager.Instance.GetLocationData(gps =>
			{
				request = AppLaunchRequest.CreateRequest(gps, r => response = r);
				request.SendReq();
			});

			Assert.True(Frames.Until(() => response != null));
			Assert.Equal(game.Url + "/telnera-auth/app/version", request.mRequestData.Url);
			JSONNode body = JSON.Parse(request.mRequestData.JsonData);
			Assert.Equal("1.0.4", body["appversion"].Value);
			// gps travels as JSON text inside the body, so it is parsed a second time.
			JSONNode gps = JSON.Parse(body["gps"].Value);
			Assert.Equal("12.500000", gps["latitude"].Value);
			Assert.Equal("-7.250000", gps["longitude"].Value);
			Assert.Equal(ResponseStatus.Success, response.responseStatus);
			Assert.Contains("signupBonus", response.responseData);
		}
	}

	[Fact]
	public void AnAuthPathTheServerLacksComesBackAsAServerErrorWithItsStatus()
	{
		using (Game game = new Game())
		{
			game.Start(TempConfig.SceneName);
			HTTPResponse response = null;
			AuthRequest request = AuthRequest.CreateRequest(RequestType.POST, "/user/unknown", r => response = r);
			request.AddData(HTTPParamKey.ClientIdentity);
			Assert.True(request.SendReq());

			Assert.True(Frames.Until(() => response != null));
			Assert.Equal(game.Url + "/telnera-auth/user/unknown", request.mRequestData.Url);
			Assert.Equal(ResponseStatus.ServerError, response.responseStatus);
			Assert.Equal(404, response.httpStatusCode);
			Assert.NotNull(response.alertinfo);
		}
	}
}
