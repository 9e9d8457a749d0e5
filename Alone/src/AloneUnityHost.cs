/*
 * Start sets the trial flag and store type, then fills in the store-specific app IDs and website
 * before building the game. On Amazon stores it also installs the GameCircle social layer and, for
 * devices whose model starts with "AFT", switches to the Amazon TV store type. The settings chosen
 * by the switch, plus the scaled screen size, go into AloneGame, which is then handed to
 * StartGame.
 */
using System;

using UnityEngine;
using UnityEngine.Serialization;

using PixelEngine;
using Alone;

public class AloneUnityHost : UnityHost
{
	void Start()
	{
		// wherever you want to set the trial mode
		IsTrialMode = true;

		// set the store before we initialize the social settings because it may affect social
		AppStore.StoreType = EAppStore.EAppStore_Default;
		// The switch below reads this local copy, so it must be refreshed whenever StoreType
		// changes.
		EAppStore storeType = AppStore.StoreType;

        // on amazon, you can only set the interface once, and we want the GameCircle one
        UnitySocial uSocial = null;
		if (storeType == EAppStore.EAppStore_Amazon)
        {
            // Off Android both properties stay null; the == test then fails first, so StartsWith
            // is never reached on a null Model.
            if (BuildAndroid.Manufacturer == "Amazon" && BuildAndroid.Model.StartsWith("AFT"))
            {
                AppStore.StoreType = EAppStore.EAppStore_AmazonTV;
                storeType = AppStore.StoreType;
            }

            UnityEngine.Social.Active = GameCircleSocial.Instance;
            uSocial = new UnitySocial();
            AppStore.AchievementInterface = uSocial;

            // initialize the social
            uSocial.Initialize();
        }

		// Alone Game SetUp
		bool allowMenuButtons = true;
		bool popupDialogs = true;
		// A store type without a case keeps the defaults: both flags true and AppStore settings
		// unchanged.
		switch (storeType)
		{
			case EAppStore.EAppStore_Amazon:
				AppStore.AppID = IsTrialMode ? "YOUR_FREE_APP_ID" : "YOUR_APP_ID";
				AppStore.UpsellAppID = "YOUR_APP_ID";
				PixGameBase.WebsiteURL = "http://www.gamestudio.example/p/android.html";
				break;

			case EAppStore.EAppStore_AmazonTV:

				AppStore.AppID = IsTrialMode ? "YOUR_FREE_APP_ID" : "YOUR_APP_ID";
				AppStore.UpsellAppID = "YOUR_APP_ID";
				PixGameBase.WebsiteURL = "http://www.gamestudio.example/p/android.html";

				// On TV, both flags reach the AloneGame constructor as false.
				allowMenuButtons = false;
				popupDialogs = false;
				break;

			case EAppStore.EAppStore_Default:
				AppStore.AppID = IsTrialMode ? "YOUR_FREE_APP_ID" : "YOUR_APP_ID";
				AppStore.UpsellAppID = "YOUR_APP_ID";
				PixGameBase.WebsiteURL = "http://www.gamestudio.example/p/android.html";
				break;

			case EAppStore.EAppStore_Nook:

				AppStore.AppID = "YOUR_NOOK_APP_ID";
				AppStore.UpsellAppID = "YOUR_NOOK_APP_ID";
				PixGameBase.WebsiteURL = "http://www.gamestudio.example/p/nook.html";
				break;
		}
		
		// Create the game, passing in any special settings
		int screenWidth, screenHeight;
		float scale = 1.0f;
		
		// screenWidth and screenHeight come only from this call and go unchanged into AloneGame.
		SetScreenScale(0, 960, scale, out screenWidth, out screenHeight);
		AloneGame game = new AloneGame(screenWidth, screenHeight, allowMenuButtons, popupDialogs);

		StartGame(game);
	}

	public class BuildAndroid
	{
		public static string Model { get; set; }
		public static string Manufacturer { get; set; }

		/// <summary>
		/// Runs on first use of BuildAndroid, such as the Manufacturer check in Start, and reads
		/// the Android Build fields once.
		/// </summary>
		static BuildAndroid()
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				AndroidJavaClass buildClass = new AndroidJavaClass("android.os.Build");
				Manufacturer = buildClass.GetStatic<string>("MANUFACTURER");
				Model = buildClass.GetStatic<string>("MODEL");
			}
		}
	}
}
