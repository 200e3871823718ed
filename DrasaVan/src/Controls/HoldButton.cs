/*
 * Turns a button into a press-and-hold control: a left mouse press animates HoldProgress from 0 to
 * 1 over HoldDuration, and Command runs only if that animation completes. Releasing the button,
 * leaving it, or moving outside its bounds while captured cancels the hold and resets progress to
 * 0. The _isHolding flag is shared by all of these paths, so a cancelled hold never runs the
 * command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace DrasaVan.Controls;

public class HoldButton : Button
{
    public static readonly DependencyProperty HoldDurationProperty =
        DependencyProperty.Register(nameof(HoldDuration), typeof(TimeSpan), typeof(HoldButton),
            new PropertyMetadata(TimeSpan.FromMilliseconds(500)));

    public static readonly DependencyProperty HoldProgressProperty =
        DependencyProperty.Register(nameof(HoldProgress), typeof(double), typeof(HoldButton),
            new PropertyMetadata(0.0));

    private bool _isHolding;

    public TimeSpan HoldDuration
    {
        get => (TimeSpan)GetValue(HoldDurationProperty);
        set => SetValue(HoldDurationProperty, value);
    }

    public double HoldProgress
    {
        get => (double)GetValue(HoldProgressProperty);
        set => SetValue(HoldProgressProperty, value);
    }

    protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
    {
        // Capture makes sure the mouse-up still reaches this control when the button is released
        // off it.
        CaptureMouse();
        Focus();
        e.Handled = true;
        StartHolding();
    }

    protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
    {
        ReleaseMouseCapture();
        StopHolding();
        e.Handled = true;
    }

    /// <summary>
    /// Base is not called, so the Button's own release handling does not run.
    /// </summary>
    protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
    {
        e.Handled = true;
    }

    protected override void OnMouseLeave(MouseEventArgs e)
    {
        base.OnMouseLeave(e);
        StopHolding();
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        // While captured no leave is raised, so leaving the bounds is detected here instead.
        if (!_isHolding || !IsMouseCaptured) return;
        var p = e.GetPosition(this);
        // With ActualWidth 80, for example, an X of 81 counts as outside and cancels the hold.
        if (p.X < 0 || p.Y < 0 || p.X > ActualWidth || p.Y > ActualHeight) StopHolding();
    }

    protected override void OnClick()
    {
        // Keyboard and automation clicks do nothing; Command fires only through OnHoldCompleted.
    }

    private void StartHolding()
    {
        _isHolding = true;
        // HoldEnd keeps HoldProgress at 1 after completion until the animation is removed.
        var animation = new DoubleAnimation { From = 0, To = 1, Duration = HoldDuration, FillBehavior = FillBehavior.HoldEnd };
        animation.Completed += OnHoldCompleted;
        BeginAnimation(HoldProgressProperty, animation);
    }

    private void OnHoldCompleted(object? sender, EventArgs e)
    {
        // A hold that StopHolding has already cancelled does not run the command here.
        if (!_isHolding) return;
        _isHolding = false;
        // The animation must be removed first, because an animated value overrides the local value
        // set on the next line.
        BeginAnimation(HoldProgressProperty, null);
        HoldProgress = 0;
        ReleaseMouseCapture();
        if (Command?.CanExecute(CommandParameter) == true) Command.Execute(CommandParameter);
    }

    private void StopHolding()
    {
        if (!_isHolding) return;
        _isHolding = false;
        BeginAnimation(HoldProgressProperty, null);
        HoldProgress = 0;
    }
}
