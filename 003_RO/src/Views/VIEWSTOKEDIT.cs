/*
 * A Xamarin.Forms view that holds one m_tb_stok record and a trash-visibility flag as two-way
 * bindable properties, and passes select, completed and trash events on to its subscribers.
 * Nothing here raises those events by itself; outside code calls the three public methods at the
 * end, and each sends the current Stok value as the event argument.
 */
using VelvoRio.Models;
using System;
using System.Linq;
using Xamarin.Forms;

namespace RO.Views
{
    public class VIEWSTOKEDIT : ContentView
    {

        /// <summary>
        /// Stok events
        /// </summary>
        public event EventHandler<m_tb_stok> TrashClick = delegate { };
        /// <summary>
        /// Starts with an empty delegate, like TrashClick, so raising it with no subscribers does
        /// not throw.
        /// </summary>
        public event EventHandler<m_tb_stok> Select = delegate { };
        public event EventHandler<m_tb_stok> Completed = delegate { };

        /// <summary>
        /// Stok set from cs
        /// </summary>
        public static readonly BindableProperty StokProperty = BindableProperty.Create("Stok", typeof(m_tb_stok), typeof(m_tb_stok),
            new m_tb_stok(), propertyChanged: (b, o, n) =>
            {

                // Writes the new value back through the Stok property, so the view's Stok matches
                // whatever the binding supplied.
                if (b != null && n != null)
                {
                    ((VIEWSTOKEDIT)b).Stok = (m_tb_stok)n;
                }

            }, defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Trash visible
        /// </summary>
        public static readonly BindableProperty TrashVisibleProperty = BindableProperty.Create("TrashVisible", typeof(bool), typeof(bool),
            default(bool), propertyChanged: (b, o, n) =>
            {

                if (b != null && n != null)
                {
                    ((VIEWSTOKEDIT)b).TrashVisible = (bool)n;
                }

            }, defaultBindingMode: BindingMode.TwoWay);

        public bool TrashVisible
        {
            get
            {
                return (bool)GetValue(TrashVisibleProperty);
            }
            set
            {
                SetValue(TrashVisibleProperty, value);
            }
        }

        /// <summary>
        /// Stok property
        /// </summary>
        public m_tb_stok Stok
        {
            get
            {
                return (m_tb_stok)GetValue(StokProperty);
            }
            set
            {
                SetValue(StokProperty, value);
            }
        }

        public VIEWSTOKEDIT()
        {
        }

        public void PerformSelect()
        {
            // Reads Stok when the event is raised, so handlers get the record bound at that
            // moment.
            Select(this, Stok);
        }
        public void PerformCompleted()
        {
            Completed(this, Stok);
        }
        public void TrashCompleted()
        {
            TrashClick(this, Stok);
        }
    }
}
