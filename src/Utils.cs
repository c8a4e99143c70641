using System;

public class Utils {
	/// <summary>
	/// 8x8 threshold matrix of 0..63, read as pattern[col, row], with both indices cycling every 8
	/// pixels.
	/// </summary>
	private byte[,] pattern = { { 0,32,8,40,2,34,10,42 }, { 48,16,56,24,50,18,58,26 }, { 12,44,4,36,14,46,6,38 }, { 60,28,52,20,62,30,54,22 }, { 3,35,11,43,1,33,9,41 }, { 51,19,59,27,49,17,57,25 }, { 15,47,7,39,13,45,5,37 }, { 63,31,55,23,61,29,53,21 } };
	private byte[] palette = { 255, 171, 85, 0 };
	public void ordered(byte[] gray, int w, int h) {
		int i = 0, row = 0, col = 0;
		for (int y = 0; y < h; y++) {
			col = 0;
			for (int x = 0; x < w; x++) {
				byte b = (byte)(gray[i] >> 2);
				// Below the threshold the code is 3 minus b/16: gray 100 gives b 25, which is
				// under 32, so 2 is stored; otherwise 0.
				if (b < pattern[col, row]) {
					gray[i] = 3;
					gray[i] -= (byte)(b >> 4);
				} else {
					gray[i] = 0;
				}
				col++;
				if (col > 7)
					col = 0;

				i++;
			}
			row++;
			if (row > 7)
				row = 0;
		}
	}
	public void diffuse(byte[] gray, int w, int h) {
		byte best, n;
		int value, err, mindist, dist, i = 0;

		for (int y = 0; y < h; y++) {
			err = 0;
			for (int x = 0; x < w; x++) {
				//减色
				mindist = 999;
				best = 0;
				// Error carries only rightward within a row and resets each row; value may leave
				// 0..255.
				value = gray[i] + err;
				for (n = 0; n < palette.Length; n++) {
					dist = Math.Abs(palette[n] - value);
					if (dist < mindist) {
						mindist = dist;
						best = n;
						// Value 200 is nearest 171, so index 1 is stored and 29 carries to the
						// next pixel.
						err = value - palette[n];
					}
				}
				gray[i] = best;
				i++;
			}
		}
	}
	public void grey(byte[] bmp, byte[] gray, int w, int h) {
		int i = 0, ry, rx, rgb, r, g, b;

		//グレースケール化
		for (ry = 0; ry < h; ry++) {
			// Rows are read bottom-up, w*3 bytes each, as blue, green, red.
			rgb = (h - 1 - ry) * (w * 3);
			for (rx = 0; rx < w; rx++) {
				b = bmp[rgb];
				g = bmp[rgb + 1];
				r = bmp[rgb + 2];
				gray[i] = (byte)((r + g + b) / 3);
				rgb += 3;
				i++;
			}
		}
	}
	public void twobit(byte[] gray, int w, int h) {
		for (int i = 0; i < gray.Length; i++) {
			// Inverting the top two bits maps 255 to 0 and 0 to 3, the same order as palette
			// indices.
			gray[i] = (byte)(3 - (gray[i] >> 6));
		}
	}
	public void frameconv(byte[] gray, byte[] output, int w, int h) {
		// 2値画像領域へコピー
		int ia = 0, io = 0;
		for (int y = 0; y < h; y++) {
			for (int x = 0; x < w / 4; x++) {
				byte a = gray[ia];
				byte b = gray[ia + 1];
				byte c = gray[ia + 2];
				byte d = gray[ia + 3];
				ia += 4;

				// The first of four pixels goes into the top two bits; codes must be 0..3 so the
				// sums don't overlap.
				output[io] = (byte)(a << 6);
				output[io] += (byte)(b << 4);
				output[io] += (byte)(c << 2);
				output[io] += d;
				io++;
			}
		}
	}
}
