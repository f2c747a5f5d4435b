// Stand-in for the mobile ads SDK (GoogleMobileAds.Api), which no registry serves: only what the ads scripts call.
// There is no ad server: a load succeeds at once unless the ad unit id is empty, and each ad prints what it does.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    public enum AdVerticalPosition
    {
        TOP,
        BOTTOM
    }

    public enum AdHorizontalPosition
    {
        LEFT,
        CENTER,
        RIGHT
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public static readonly AdSize MediumRectangle = new AdSize(300, 250);
        public static readonly AdSize IABBanner = new AdSize(468, 60);
        public static readonly AdSize Leaderboard = new AdSize(728, 90);
        // 0: as wide as the screen, and as high as fits it
        public static readonly AdSize SmartBanner = new AdSize(0, 0);
        public int Width { get; }
        public int Height { get; }

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "Simulator";
        public List<string> TestDevices { get; } = new List<string>();
        public List<string> Keywords { get; } = new List<string>();
        public DateTime? Birthday { get; private set; }
        public Gender Gender { get; private set; }

        public class Builder
        {
            private readonly AdRequest _request = new AdRequest();

            public Builder AddTestDevice(string deviceId)
            {
                _request.TestDevices.Add(deviceId);
                return this;
            }

            public Builder AddKeyword(string keyword)
            {
                _request.Keywords.Add(keyword);
                return this;
            }

            public Builder SetBirthday(DateTime birthday)
            {
                _request.Birthday = birthday;
                return this;
            }

            public Builder SetGender(Gender gender)
            {
                _request.Gender = gender;
                return this;
            }

            public AdRequest Build()
            {
                return _request;
            }
        }
    }

    public abstract class AdListenerEvent
    {
        public event EventHandler AdLoaded, AdFailedToLoad, AdOpened, AdClosing, AdClosed, AdLeftApplication;
        private readonly string _adUnitId;
        protected bool isLoaded;

        protected AdListenerEvent(string adUnitId)
        {
            _adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            // LoadAd raises AdLoaded or AdFailedToLoad before it returns, whereas the mobile ads
            // SDK loads asynchronously and raises them later; the tests' counts right after a
            // request rest on this.
            isLoaded = !string.IsNullOrEmpty(_adUnitId);
            Console.WriteLine(GetType().Name + (isLoaded ? " loaded: " + _adUnitId : " failed to load: no ad unit id"));
            (isLoaded ? AdLoaded : AdFailedToLoad)?.Invoke(this, EventArgs.Empty);
        }

        // Nobody is there to close an ad that is shown, so it closes at once
        protected void OpenAndClose()
        {
            AdOpened?.Invoke(this, EventArgs.Empty);
            AdClosing?.Invoke(this, EventArgs.Empty);
            AdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : AdListenerEvent
    {
        public AdSize Size { get; }
        public AdVerticalPosition VerticalPosition { get; }
        public AdHorizontalPosition HorizontalPosition { get; }
        public bool IsShown { get; private set; }

        public BannerView(string adUnitId, AdSize adSize, AdVerticalPosition verticalPosition, AdHorizontalPosition horizontalPosition)
            : base(adUnitId)
        {
            Size = adSize;
            VerticalPosition = verticalPosition;
            HorizontalPosition = horizontalPosition;
            // A banner shows itself once it is loaded
            AdLoaded += (sender, e) => Show();
        }

        public void Show()
        {
            IsShown = true;
            Console.WriteLine($"BannerView shown: {Size.Width}x{Size.Height} at {VerticalPosition} {HorizontalPosition}");
        }

        public void Hide()
        {
            IsShown = false;
            Console.WriteLine("BannerView hidden");
        }

        public void Destroy()
        {
            IsShown = false;
            Console.WriteLine("BannerView destroyed");
        }
    }

    public class InterstitialAd : AdListenerEvent
    {
        public InterstitialAd(string adUnitId) : base(adUnitId)
        {
        }

        public bool IsLoaded()
        {
            return isLoaded;
        }

        // Showing uses the loaded ad up
        public void Show()
        {
            isLoaded = false;
            Console.WriteLine("InterstitialAd shown");
            OpenAndClose();
        }

        public void Destroy()
        {
            isLoaded = false;
            Console.WriteLine("InterstitialAd destroyed");
        }
    }
}
