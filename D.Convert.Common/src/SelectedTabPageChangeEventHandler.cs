/*
 * Defines the handler signature that receives a sender and TabPageChangeEventArgs.
 */
using System;

namespace D.Convert.Common
{
    public delegate void SelectedTabPageChangeEventHandler(object sender, TabPageChangeEventArgs e);
}
