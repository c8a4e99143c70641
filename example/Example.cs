/*
 * Builds a gray-ramp bitmap, converts it to gray, then reduces a copy with each of three methods
 * and prints the packed bytes in hex.
 */
#:project ../src/Utils.csproj
using System;

// An 8x2 frame of gray steps, reduced three ways and packed.
int w = 8, h = 2;
var bmp = new byte[w * h * 3];
// All three bytes of pixel p get p*17, so the sixteen pixels step from 0 to 255.
for (int i = 0; i < bmp.Length; i++)
	bmp[i] = (byte)(i / 3 * 17);
var utils = new Utils();
var gray = new byte[w * h];
utils.grey(bmp, gray, w, h);
foreach (var (name, reduce) in new (string, Action<byte[], int, int>)[] { ("twobit", utils.twobit), ("ordered", utils.ordered), ("diffuse", utils.diffuse) }) {
	// Each reduction rewrites its array in place, so every method starts from its own copy of the
	// same gray frame.
	var levels = (byte[])gray.Clone();
	reduce(levels, w, h);
	// Four 2-bit levels fit in a byte: sixteen pixels pack into 4 bytes.
	var packed = new byte[w * h / 4];
	utils.frameconv(levels, packed, w, h);
	Console.WriteLine($"{name} {Convert.ToHexString(packed)}");
}
