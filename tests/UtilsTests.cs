using Xunit;

public class UtilsTests {
	[Fact]
	public void greyaveragesandreadsrowsbottomup() {
		// Source row 0 is the bottom row; each pixel is B, G, R.
		byte[] bmp = {
			0,0,0, 30,60,90, 255,255,255, 10,20,33,
			3,6,9, 100,100,100, 0,0,255, 1,1,1
		};
		var gray = new byte[8];
		new Utils().grey(bmp, gray, 4, 2);
		Assert.Equal(new byte[] { 6, 100, 85, 1, 0, 60, 255, 21 }, gray);
	}

	[Fact]
	public void twobitthresholdsatquarters() {
		byte[] gray = { 0, 63, 64, 127, 128, 191, 192, 255 };
		new Utils().twobit(gray, 8, 1);
		Assert.Equal(new byte[] { 3, 3, 2, 2, 1, 1, 0, 0 }, gray);
	}

	[Fact]
	public void ordereddithersagainstthematrixandgiveszerowherenotbelow() {
		// 128 scales to 32: row 1, x 0 meets the matrix entry 32 and so is 0; 20 scales to 5, below 48.
		var gray = new byte[16];
		for (int i = 0; i < gray.Length; i++)
			gray[i] = 128;
		gray[1] = 20;
		new Utils().ordered(gray, 8, 2);
		Assert.Equal(new byte[] { 0, 3, 0, 1, 0, 1, 0, 1, 0, 0, 1, 0, 1, 0, 1, 0 }, gray);

		// Twelve wide: row 1 starts again at matrix column 0.
		gray = new byte[24];
		for (int i = 0; i < gray.Length; i++)
			gray[i] = 128;
		new Utils().ordered(gray, 12, 2);
		Assert.Equal(new byte[] { 0, 0, 1, 0, 1, 0, 1, 0, 0, 0, 1, 0 }, gray[12..]);
	}

	[Fact]
	public void diffusecarrieserrorrightwardandrestartseachrow() {
		// Carried over from row 0, the error -26 would turn row 1 into 2, 2, 2, 2.
		var gray = new byte[8];
		for (int i = 0; i < gray.Length; i++)
			gray[i] = 100;
		new Utils().diffuse(gray, 4, 2);
		Assert.Equal(new byte[] { 2, 2, 1, 2, 2, 2, 1, 2 }, gray);
	}

	[Fact]
	public void frameconvpacksfourpixelsperbytefirstinthetopbits() {
		byte[] gray = { 0, 1, 2, 3, 3, 2, 1, 0 };
		var output = new byte[2];
		new Utils().frameconv(gray, output, 4, 2);
		Assert.Equal(new byte[] { 0x1B, 0xE4 }, output);
	}
}
