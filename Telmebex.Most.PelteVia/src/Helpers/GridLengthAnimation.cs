/*
 * Animates a GridLength-typed property, such as a grid row or column size, between the From and To
 * dependency properties according to the animation clock's progress. WPF calls GetCurrentValue on
 * each tick. CreateInstanceCore lets the timeline be cloned and frozen like other Freezable
 * animations.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace Telmebex.Most.PelteVia.Helpers
{
    /// <summary>
    /// анимация изменения размера грида
    /// </summary>
    public class GridLengthAnimation : AnimationTimeline
    {
        public static readonly DependencyProperty FromProperty =
            DependencyProperty.Register("From", typeof(GridLength), typeof(GridLengthAnimation));

        public static readonly DependencyProperty ToProperty =
            DependencyProperty.Register("To", typeof(GridLength), typeof(GridLengthAnimation));

        public GridLength From
        {
            get
            {
                return (GridLength)GetValue(GridLengthAnimation.FromProperty);
            }
            set
            {
                SetValue(GridLengthAnimation.FromProperty, value);
            }
        }

        public GridLength To
        {
            get
            {
                return (GridLength)GetValue(GridLengthAnimation.ToProperty);
            }
            set
            {
                SetValue(GridLengthAnimation.ToProperty, value);
            }
        }


        public override Type TargetPropertyType
        {
            get
            {
                return typeof(GridLength);
            }
        }


        public override object GetCurrentValue(object defaultOriginValue,
            object defaultDestinationValue, AnimationClock animationClock)
        {
            GridLength fromValue = (GridLength)GetValue(GridLengthAnimation.FromProperty);
            GridLength toValue = (GridLength)GetValue(GridLengthAnimation.ToProperty);

            // Values in different units (pixel, star or auto) cannot be interpolated, so To is
            // returned at every tick and the size jumps immediately.
            if (fromValue.GridUnitType != toValue.GridUnitType)
            {
                return toValue;
            }

            double from = fromValue.Value;
            double to = toValue.Value;

            // Both branches give the same linear interpolation. For example, From 200 and To 100
            // at progress 0.25 give (1 - 0.25) * 100 + 100 = 175.
            if (from > to)
            {
                // A null progress counts as 0, so the result is From.
                return new GridLength(((1) - animationClock.CurrentProgress.GetValueOrDefault()) * (from - to) + to, toValue.GridUnitType);
            }

            // The unit type is taken from To. For example, From 0 and To 300 at progress 0.5 give
            // 150.
            return new GridLength((animationClock.CurrentProgress.GetValueOrDefault()) * (to - from) + from, toValue.GridUnitType);
        }


        protected override System.Windows.Freezable CreateInstanceCore()
        {
            return new GridLengthAnimation();
        }
    }
}
