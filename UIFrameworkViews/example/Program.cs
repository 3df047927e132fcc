// UIFrameworkViews example: makes each control, uses what it offers and prints what comes back.
using System;
using UIFramework.Views;
using Xamarin.Forms;

// Forms' ListView needs a platform: the stand-in Android one (stubs/Android).
Forms.Init(null, null);

var entry = new DefaultEntry();
Console.WriteLine($"DefaultEntry ReturnType: {entry.ReturnType}");
entry.Completed += (sender, e) => Console.WriteLine("DefaultEntry Completed, raised by InvokeCompleted");
entry.InvokeCompleted();

var circle = new ImageCircle();
Console.WriteLine($"ImageCircle default: BorderColor {circle.BorderColor.ToHex()}, CornerRadius {circle.CornerRadius}, BorderWidth {circle.BorderWidth}");
circle.BorderColor = Color.Red;
circle.CornerRadius = 40;
circle.BorderWidth = 2;
Console.WriteLine($"ImageCircle set: BorderColor {circle.BorderColor.ToHex()}, CornerRadius {circle.CornerRadius}, BorderWidth {circle.BorderWidth}");

Console.WriteLine($"DefaultListView separators: {new DefaultListView().SeparatorVisibility}");

var button = new DefaultButton { Text = "确定", selectColor = Color.Orange, TagT = 7 };
Console.WriteLine($"DefaultButton {button.Text}: selectColor {button.selectColor.ToHex()}, TagT {button.TagT}");
