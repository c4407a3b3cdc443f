/*
 * Draws a bar meter from up to 21 template rectangles named rect_0 to rect_20. CurrentValue,
 * scaled between the RangeBase Minimum and Maximum, sets how many rectangles from index 0 upward
 * are visible, and HighLightValue picks one rectangle to wear a highlight style. The rectangles
 * are gathered only on Loaded, so both property callbacks do nothing before then. Each highlight
 * move first puts back the style saved from the previously highlighted rectangle, then saves the
 * new rectangle's style before replacing it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;

namespace RalvoNia.HP
{
    public class FftItemControl : RangeBase
    {
        #region private Members

        /// <summary>
        /// Number of rectangle names looked up in the template, and the divisor in both
        /// value-to-index mappings.
        /// </summary>
        private const int RECT_COUNT = 21;

        // Using a DependencyProperty as the backing store for CurrentValue.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty CurrentValueProperty = DependencyProperty.RegisterAttached("CurrentValue", typeof(double), typeof(FftItemControl)
            , new PropertyMetadata(0d, OnCurValueChanged));

        /// <summary>
        /// The default of -1 lies outside the default RangeBase range of 0 to 1, so no rectangle is
        /// highlighted until an in-range value is set.
        /// </summary>
        public static readonly DependencyProperty HighLightValueProperty = DependencyProperty.RegisterAttached("HighLightValue", typeof(double), typeof(FftItemControl), 
            new PropertyMetadata(-1d, OnHighLightValueChanged));

        /// <summary>
        /// Rectangles found in the template, in name order; missing names are skipped, so an index
        /// here need not match the name suffix.
        /// </summary>
        private IList<Rectangle> _rectCollection;

        #endregion

        #region properties


        public double CurrentValue
        {
            get
            {
                return (double)this.GetValue(CurrentValueProperty);
            }
            set
            {
                this.SetValue(CurrentValueProperty, value);
            }
        }
        public double HighLightValue
        {
            get
            {
                return (double)this.GetValue(HighLightValueProperty);
            }
            set
            {
                this.SetValue(HighLightValueProperty, value);
            }
        }
        #endregion

        #region Constructor
        static FftItemControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FftItemControl),
                new FrameworkPropertyMetadata(typeof(FftItemControl)));
        }

        public FftItemControl()
        {
            this.Loaded += new RoutedEventHandler(FftItemControl_Loaded);
        }

        void FftItemControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.Template == null)
            {
                return;
            }

            // Rebuilt on every Loaded; each found rectangle starts collapsed before the current
            // values are applied.
            _rectCollection = new System.Collections.ObjectModel.ObservableCollection<Rectangle>();
            for (int i = 0; i < RECT_COUNT; i++)
            {
                string strRectName = string.Format("rect_{0}", i);
                Rectangle rect = this.Template.FindName(strRectName, this) as Rectangle;
                if (rect != null)
                {
                    _rectCollection.Add(rect);
                    rect.Visibility = Visibility.Collapsed;
                }
            }
            _HilightStyle = Application.Current.FindResource("FFTElementRectangleStyleHighLight") as Style;
            updateRectStyles();
            UpdateHiLightStyle();

        }
        #endregion

        #region Private members
        private static void OnCurValueChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            if (target is FftItemControl)
            {

                ((FftItemControl)target).updateRectStyles();
            }
        }

        private static void OnHighLightValueChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            if (target is FftItemControl)
            {
                ((FftItemControl)target).UpdateHiLightStyle();
            }
        }

		/// <summary>
		/// Style the highlighted rectangle had before it was highlighted; it is put back on the
		/// next move.
		/// </summary>
		private Style _bakupStyle;
		private Style _HilightStyle;
		private int _curHighLightStep = 0;

		private void UpdateHiLightStyle()
		{
			if (_rectCollection == null)
			{
				return;
			}


			if (_bakupStyle != null && _curHighLightStep < _rectCollection.Count)
			{
				_rectCollection[_curHighLightStep].Style = _bakupStyle;
			}

			if (!(HighLightValue <= Maximum && HighLightValue >= Minimum))
			{
				return;
			}

			// Higher values map to lower indices. With Minimum 0 and Maximum 100, a value of 25
			// gives 25/100*21 = 5.25, truncated to 5, so the step is 16. A value of 0 gives 21,
			// which is past the last index and highlights nothing; a value of 100 gives 0.
			_curHighLightStep = RECT_COUNT - (int)((HighLightValue - Minimum) / (Maximum - Minimum) * RECT_COUNT);
			if (_curHighLightStep < 0)
			{
				_curHighLightStep = -1 * _curHighLightStep;
			}

			if (_curHighLightStep < _rectCollection.Count && _HilightStyle != null)
			{
				_bakupStyle = _rectCollection[_curHighLightStep].Style;
				_rectCollection[_curHighLightStep].Style = _HilightStyle;
			}

		}

		private void updateRectStyles()
		{
			// All 21 rectangles must be found; with fewer, the meter stays as Loaded left it.
			if (_rectCollection == null || _rectCollection.Count < RECT_COUNT)
			{
				return;
			}
			double dblRange = Maximum - Minimum;
			if (dblRange < 0)
			{
				return;
			}

			// Writing CurrentValue here re-enters this method through OnCurValueChanged with the
			// clamped value, which then passes unchanged.
			if (this.CurrentValue > this.Maximum)
			{
				this.CurrentValue = this.Maximum;
			}
			if (this.CurrentValue < this.Minimum)
			{
				this.CurrentValue = this.Minimum;
			}

			int nCurRectCount = 0;
			double dblRectValue = (CurrentValue - Minimum)/dblRange;
			if (dblRectValue < 0)
			{
				dblRectValue = 0;
			}
			if (dblRectValue > 1)
			{
				dblRectValue = 1;
			}
			// Example: Minimum 0, Maximum 100 and CurrentValue 50 give 0.5*21 = 10.5, truncated to
			// 10, so indices 0 to 9 are shown and the rest are collapsed.
			nCurRectCount = (int)(dblRectValue * RECT_COUNT);
			
			for (int i = 0; i < RECT_COUNT; i++)
			{
				if (i < nCurRectCount)
				{
					if(_rectCollection[i].Visibility != Visibility.Visible)
					{
						_rectCollection[i].Visibility = Visibility.Visible;
					}
				}
				else if (_rectCollection[i].Visibility == Visibility.Visible)
				{
					_rectCollection[i].Visibility = Visibility.Collapsed;
				}
			}
		}
	}
	#endregion
}
