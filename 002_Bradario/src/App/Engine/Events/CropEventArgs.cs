/*
 * Carries one Crop as an event payload, fixed once the object is constructed.
 */
using System;
using App.Engine.Model;

namespace App.Engine.Events
{
    public sealed class CropEventArgs :
        EventArgs
    {
        public readonly Crop Crop;

        public CropEventArgs(Crop crop)
        {
            this.Crop = crop;
        }
    }
}
