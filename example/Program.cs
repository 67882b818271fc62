/*
 * Converts each image path given on the command line into a file at that path plus ".bin". One
 * argument uses the single-image call; more use the batch call. Prints progress and the result.
 */
using System;
using System.Linq;
using WPFTest.Common.Lib;

if (args.Length == 0)
{
    Console.WriteLine("usage: dotnet run --project example -- <image> [image...]");
    return;
}
var converter = new LvImage2bin();
LvImage2bin.CONVERT_PROCESS_CALLBACK callback = (progress, arg) => Console.WriteLine(progress + "%");
string[] bins = args.Select(path => path + ".bin").ToArray();
int result = args.Length == 1
    ? converter.Image2Bin(args[0], bins[0], callback)
    : converter.Images2Bin(args, bins, args.Length, callback);
Console.WriteLine("result: " + result);
