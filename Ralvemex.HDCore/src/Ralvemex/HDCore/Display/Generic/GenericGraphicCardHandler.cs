/*
 * Holds general graphics card info from GraphicCardHandler.GetGraphicCardInfo, fetched once at
 * construction, with no sensor reads and nothing to release on Dispose.
 */
using System;

namespace Ralvemex.HDCore.Display.Generic {
    public class GenericGraphicCardHandler : IDisposable {
        internal bool isInitialized;
        internal GraphicCardHandler.GraphicCardInfo cardInfo;

        public GenericGraphicCardHandler() {
            this.Initialize();
        }

        public GraphicCardHandler.GraphicCardInfo GetCardInfo() {
            return this.cardInfo;
        }

        public void Dispose() {
        }

        /// <summary>
        /// A throwing lookup is swallowed, leaving cardInfo at its default and isInitialized false.
        /// </summary>
        internal void Initialize() {
            try {
                this.cardInfo = GraphicCardHandler.GetGraphicCardInfo();
                this.isInitialized = true;
            } catch {
                this.isInitialized = false;
            }
        }
    }
}
