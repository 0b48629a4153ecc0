/*
 * Plain property bags for avatar records, cart entries pairing an avatar with a product, and a
 * shop URL with an interface flag.
 */
namespace AvataresMaui.Models
{
    internal class JsonDataAvatar
    {
        public string avatarId { get; set; }
        public string avatarUrl { get; set; }
        public string avatarName { get; set; }
    }

    internal class CartAvatar
    {
        public string avatarId { get; set; }
        public string productId { get; set; }
    }

    internal class ShopUrl
    {
        public string Url { get; set; }
        public bool isInterface { get; set; }
    }

}
