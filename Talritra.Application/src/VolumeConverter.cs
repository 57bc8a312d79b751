/*
 * Converts byte and kilobyte counts to megabytes in binary steps of 1024.
 */
namespace Talritra.Application {
    /// <summary>
    /// Sizes in megabytes.
    /// </summary>
    public static class VolumeConverter {
        public static double FromBytes(double bytes) {
            // For example, 3145728 bytes / 1024 / 1024 = 3 megabytes.
            return bytes / 1024 / 1024;
        }

        public static double FromKiloBytes(double kiloBytes) {
            return kiloBytes / 1024;
        }
    }
}
