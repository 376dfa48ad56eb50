/*
 * Adds a bitmap through the first of two views, one owned by a Container, then prints both counts
 * to show whether the second view sees it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using SharedResources;

namespace Example {
    static class Program {
        static void Main(string[] args) {
            // With no command-line argument, args[0] throws IndexOutOfRangeException.
            AppUtils.Xx(args[0]);
            ImageCollectionView first = new ImageCollectionView();
            ImageCollectionView second = new ImageCollectionView(new Container());
            first.Images.Add(new Bitmap(16, 16));
            Console.WriteLine("first view: " + first.Images.Count + " image(s), second view: " + second.Images.Count + " image(s)");
        }
    }
}
