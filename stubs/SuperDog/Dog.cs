// Stand-in for the dongle vendor's SuperDog API, which can't be had here. No dongle or licence
// server exists on this machine: Login always refuses (DogStatus.DogNotFound), and nothing
// changes that.
namespace SuperDog
{
    public enum DogStatus { StatusOk = 0, DogNotFound = 7, NotLoggedIn = 9 }

    public struct DogFeature
    {
        public int FeatureId { get; private set; }
        public static DogFeature FromFeature(int feature) => new DogFeature { FeatureId = feature };
    }

    public class Dog
    {
        readonly DogFeature feature;
        public Dog(DogFeature feature) { this.feature = feature; }

        /// <summary>No dongle is attached: always refused.</summary>
        public DogStatus Login(string vendorCode) => DogStatus.DogNotFound;

        public DogStatus Logout() => DogStatus.NotLoggedIn;
    }
}
