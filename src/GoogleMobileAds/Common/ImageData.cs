#if DEBUG
#endif

namespace GoogleMobileAds.Common {
  public class ImageData {
    // Raw image data.
    public byte[] data;

    // The width of the image.
    public int width;

    // The height of the image.
    public int height;

    // Called by the user to construct and populate image data.
    public ImageData(byte[] data, int width, int height) {
      this.height = height;
      this.width = width;
      this.data = data;
    }
  }
}
