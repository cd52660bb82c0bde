// Made by the Xamarin.Android build from Resources/.
namespace videospark
{
    public partial class Resource
    {
        public partial class Id
        {
            public const int banner_container = 0x7f050000;
            public const int webv = 0x7f050001;
        }

        public partial class Layout
        {
            public const int Layout1 = 0x7f030000;
        }

        public partial class String
        {
            public const int banner = 0x7f040000;
            public const int endp = 0x7f040001;
            public const int inter = 0x7f040002;
            public const int path = 0x7f040003;
            public const int pkgnm = 0x7f040004;
            public const int vertical = 0x7f040005;
        }
    }
}
