/*
 * Collection of the image formats a server offers, looked up by position or by extension, in the
 * order the reader found them.
 */
using GIS.Model;
using System;
using System.Collections.Generic;

namespace WMS
{
    public class WMSImages : GisParam
    {
        List<WMSImage> _images;

        public int Count
        {
            get
            {
                return this._images.Count;
            }
        }

        public WMSImage this[int key]
        {
            get { return _images[key]; }
            set { _images[key] = value; }
        }

        /// <summary>
        /// Case-insensitive match on Value, which is the extension alone, e.g. "PNG" finds a
        /// WMSPng; the first match wins and a miss throws KeyNotFoundException.
        /// </summary>
        public WMSImage this[string key]
        {
            get
            {
                foreach (var image in _images)
                {
                    if (image.Value().Equals(key, StringComparison.InvariantCultureIgnoreCase))
                        return image;
                }
                throw new KeyNotFoundException();
            }
        }

        public void Add(WMSImage image)
        {
            _images.Add(image);
        }

        public WMSImages()
        {
            _images = new List<WMSImage>();
        }

        public WMSImages(WMSImage image)
        {
            _images = new List<WMSImage>();
            _images.Add(image);
        }

        public override string Label()
        {
            return "IMAGES";
        }

        /// <summary>
        /// Comma-joined extensions, e.g. png then jpeg gives "png,jpeg"; an empty list gives an
        /// empty string.
        /// </summary>
        public override string Value()
        {
            String val = "";

            if (_images == null)
                return val;
            if (_images.Count == 0)
                return val;

            val = _images[0].Value();

            for (int i = 1; i < _images.Count; i++)
                val += "," + _images[i].Value();

            return val;
        }

        /// <summary>
        /// Same extensions as Value, built into a new list on each call.
        /// </summary>
        public List<string> Names
        {
            get
            {
                List<string> strings = new List<string>();

                for (int i = 0; i < _images.Count; i++)
                {
                    strings.Add(_images[i].Value());
                }

                return strings;
            }
        }

        /// <summary>
        /// Returns the internal list itself, so changes made through it change this collection.
        /// </summary>
        public List<WMSImage> Images
        {
            get
            {
                return _images;
            }
        }
    }
}
