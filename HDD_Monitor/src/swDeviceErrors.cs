/*
 * Turns the raw bytes of one logged drive error into readable text. It produces bit-by-bit
 * listings of the device control, device, error and status registers, a name for a command opcode,
 * a single-sentence meaning for the entry, and hex columns for the extended bytes. All methods are
 * static and keep no state between calls; they only build and return strings, so callers may use
 * them in any order. The device, error, status and meaning methods choose their wording from the
 * command entry at index 4 of mErrorCommands: always its mContent opcode, and for a few opcodes
 * also its mFeatureField. The System import supplies Environment.NewLine, which is used only in
 * the two default-interpretation headers.
 */
using System;

namespace HDD_Monitor {
	/// <summary>
	/// Turns raw register bytes from one error log entry into text. Each register method writes one
	/// line per bit, from bit 0 (0x1) up to bit 7 (0x80), then ends with a "Byte Value" line.
	/// </summary>
	public static class swDeviceErrors {
		/* DEVICE REGISTERS */
		public static string GetDeviceControlRegisterATA(byte pControl){
			// The result always starts with a newline, and every bit line ends with "\n". Callers
			// get a block that begins on a fresh line whatever the input byte is.
			string tReturner = "\n";

			// All eight bits are always written. A zero byte gives eight lines ending in ": 0"
			// followed by "Byte Value: 0 (0x00)".
			if ((pControl & 0x1) > 0) {
				// Each test masks a single bit. The byte is widened to int for the &, and any
				// nonzero result counts as set. Example: pControl 0x06 has bits 1 and 2 set, so
				// the Interrupt Request and Software Reset lines show 1, the other six lines show
				// 0, and the block ends with "Byte Value: 6 (0x06)".
				tReturner += "Cleared to Zero: 1\n";
			} else {
				tReturner += "Cleared to Zero: 0\n";
			}

			//! nIEN == nInterrupt Enable
			if ((pControl & 0x2) > 0) {
				// The line reports the raw bit with no inversion. A 1 here only means bit 1 of the
				// byte is set; the method makes no claim about which level enables or disables the
				// interrupt.
				tReturner += "Interrupt Request (nIEN): 1\n";
			} else {
				tReturner += "Interrupt Request (nIEN): 0\n";
			}

			// Bit 2 is tested with mask 0x4. The order of these tests is the order of the output
			// lines, so moving a block also moves its line in the printed listing.
			if ((pControl & 0x4) > 0) {
				tReturner += "Software Reset 1\n";
			} else {
				tReturner += "Software Reset: 0\n";
			}

			if ((pControl & 0x8) > 0) {
				// Bits 3, 4, 5 and 6 all print the same "Reserved" label. In the output they can
				// be told apart only by position: they are the fourth to seventh bit lines of the
				// block.
				tReturner += "Reserved: 1\n";
			} else {
				tReturner += "Reserved: 0\n";
			}

			if ((pControl & 0x10) > 0) {
				tReturner += "Reserved: 1\n";
			} else {
				tReturner += "Reserved: 0\n";
			}

			if ((pControl & 0x20) > 0) {
				tReturner += "Reserved: 1\n";
			} else {
				tReturner += "Reserved: 0\n";
			}

			if ((pControl & 0x40) > 0) {
				tReturner += "Reserved: 1\n";
			} else {
				tReturner += "Reserved: 0\n";
			}

			if ((pControl & 0x80) > 0) {
				// pControl is an unsigned byte, so 0x80 and above are plain values from 128 to
				// 255. The 0x80 test yields 128, which is greater than 0, and no sign handling is
				// needed.
				tReturner += "High Order Bit: 1\n";
			} else {
				tReturner += "High Order Bit: 0\n";
			}

			// X2 pads to two hex digits, so 10 prints as "Byte Value: 10 (0x0A)".
			tReturner += "Byte Value: " + pControl.ToString() + " (0x" + pControl.ToString("X2") + ")\n";

			// For every possible input the string holds the leading newline and then exactly nine
			// newline-terminated lines: eight bit lines and the byte line.
			return tReturner;
		}

		/// <summary>
		/// The labels depend on the command code, because the same bit means different things for
		/// different commands. The branches are tested in order and only the first match is used. A
		/// code that also appears in a later list is always decoded by the earlier branch.
		/// </summary>
		public static string GetDeviceRegister(byte pCommand, byte pDevice){
			// Like the other register listings, the text begins with a newline, so the block
			// always starts on its own line when appended after other text.
			string tReturner = "\n";

			// This first branch handles opcodes 0xC0, 0xCD and 0x38. Bits 0 to 3 and bit 6 print
			// as "N/A", bit 4 as "Transport Dependent", and bits 5 and 7 as "Obsolete".
			if((pCommand == 0xC0) || (pCommand == 0xCD) || 
			   (pCommand == 0x38)){

				// Each bit is written in two steps: first the label, then "1\n" or "0\n". That way
				// the label and the value always share one line, and the newline comes only after
				// the value.
				tReturner += "N/A: ";
				if((pDevice & 0x1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x2) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x4) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				// The named branches call bit 4 "Transport Dependent". The default branch at the
				// end calls the same bit "Device Select".
				tReturner += "Transport Dependent: ";
				if((pDevice & 0x10) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				// Bits 5 and 7 share the "Obsolete" label. Like the repeated "N/A" lines, they can
				// be told apart only by position in the output.
				tReturner += "Obsolete: ";
				if((pDevice & 0x20) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x40) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";				
				if((pDevice & 0x80) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pCommand == 0x03) || (pCommand == 0x87) ||
			   (pCommand == 0xE5)){

				// Opcodes 0x03, 0x87 and 0xE5 get the same eight labels as the first branch. Only
				// the set of matching opcodes differs.
				tReturner += "N/A: ";
				if((pDevice & 0x1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x2) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x4) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Transport Dependent: ";
				if((pDevice & 0x10) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x20) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x40) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x80) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pCommand == 0x51) || (pCommand == 0xE7) ||
			   (pCommand == 0xEA)){

				// Example for this branch: command 0x51 with pDevice 0x10 gives four "N/A: 0"
				// lines, then "Transport Dependent: 1", "Obsolete: 0", "N/A: 0", "Obsolete: 0" and
				// finally "Byte Value: 16 (0x10)".
				tReturner += "N/A: ";
				if((pDevice & 0x1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x2) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x4) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Transport Dependent: ";
				if((pDevice & 0x10) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x20) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x40) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x80) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pCommand == 0xC8) || (pCommand == 0x25)){

				// Opcodes 0xC8 and 0x25 get the same label set as the first branch: four N/A bits,
				// Transport Dependent on bit 4, and Obsolete on bits 5 and 7.
				tReturner += "N/A: ";
				if((pDevice & 0x1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x2) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x4) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Transport Dependent: ";
				if((pDevice & 0x10) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x20) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x40) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x80) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if(pCommand == 0x2F){

				// Opcode 0x2F has a branch of its own but writes the same labels as the branches
				// above it.
				tReturner += "N/A: ";
				if((pDevice & 0x1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x2) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x4) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Transport Dependent: ";
				if((pDevice & 0x10) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x20) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x40) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x80) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pCommand == 0xC4) || (pCommand == 0x20) ||
			   (pCommand == 0x40)){

				// Example: command 0x20 with pDevice 0xA0 sets bits 5 and 7. Both "Obsolete" lines
				// therefore show 1, while the N/A line for bit 6 between them shows 0.
				tReturner += "N/A: ";
				if((pDevice & 0x1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x2) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x4) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Transport Dependent: ";
				if((pDevice & 0x10) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x20) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x40) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x80) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}


			}else if(pCommand == 0x2A){

				// Opcode 0x2A is matched alone here. It uses the same bit labels as the preceding
				// branches.
				tReturner += "N/A: ";
				if((pDevice & 0x1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x2) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x4) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Transport Dependent: ";
				if((pDevice & 0x10) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x20) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x40) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x80) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if(pCommand == 0xF9){

				// Opcode 0xF9 is tested here on its own, before the later branch that lists 0xF8
				// and 0xF9 together. The labels are the same either way.
				tReturner += "N/A: ";
				if((pDevice & 0x1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x2) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x4) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Transport Dependent: ";
				if((pDevice & 0x10) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x20) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x40) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x80) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pCommand == 0xD6) || (pCommand == 0x3F)){

				// Opcodes 0xD6 and 0x3F share this branch. It uses the common N/A, Transport
				// Dependent and Obsolete layout.
				tReturner += "N/A: ";
				if((pDevice & 0x1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x2) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x4) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Transport Dependent: ";
				if((pDevice & 0x10) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x20) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x40) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x80) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if(pCommand == 0xB0){

				// Opcode 0xB0 is matched only by its command byte. The device register has no
				// feature value to look at here, so every 0xB0 entry lands in this branch.
				tReturner += "N/A: ";
				if((pDevice & 0x1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x2) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x4) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Transport Dependent: ";
				if((pDevice & 0x10) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x20) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x40) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x80) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pCommand == 0x35) || (pCommand == 0x3D) ||
			   (pCommand == 0x39) || (pCommand == 0xCE) || (pCommand == 0x34)){

				// The five opcodes 0x35, 0x3D, 0x39, 0xCE and 0x34 share this branch and the same
				// label layout.
				tReturner += "N/A: ";
				if((pDevice & 0x1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x2) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x4) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Transport Dependent: ";
				if((pDevice & 0x10) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x20) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x40) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x80) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if(pCommand == 0x26){
				
				tReturner += "Obsolete: ";
				tReturner += "N/A: ";
				
				if((pDevice & 0x1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pDevice & 0x2) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pDevice & 0x4) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pDevice & 0x8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Transport Dependent: ";
				if((pDevice & 0x10) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";
				if((pDevice & 0x20) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pDevice & 0x40) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";				
				if((pDevice & 0x80) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pCommand == 0x3A) || (pCommand == 0xB1) || (pCommand == 0x00) ||
			   (pCommand == 0xA0) || (pCommand == 0xC7) || (pCommand == 0x29) ||
			   (pCommand == 0x24) || (pCommand == 0x42) || (pCommand == 0x37) ||
			   (pCommand == 0xCA) || (pCommand == 0xC3) || (pCommand == 0x30) ||
			   (pCommand == 0xCC) || (pCommand == 0x36) || (pCommand == 0xB6)){

				// This branch gathers fifteen opcodes under one test. Any of them produces the
				// common label set, with bit 4 as Transport Dependent and bits 5 and 7 as
				// Obsolete.
				tReturner += "N/A: ";
				if((pDevice & 0x1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x2) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x4) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Transport Dependent: ";
				if((pDevice & 0x10) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x20) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x40) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";				
				if((pDevice & 0x80) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if(pCommand == 0x27){

				// Opcode 0x27 differs from the other named branches only at bit 6, which gets its
				// own label below instead of "N/A".
				tReturner += "N/A: ";
				if((pDevice & 0x1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x2) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x4) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Transport Dependent: ";
				if((pDevice & 0x10) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x20) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				// The line still reports the actual bit rather than the expected one. When bit 6
				// is clear the output reads "Shall be Set to One: 0".
				tReturner += "Shall be Set to One: ";
				if((pDevice & 0x40) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x80) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pCommand == 0xD1) || (pCommand == 0xB1) ||
			   (pCommand == 0x92) || (pCommand == 0xE1) || (pCommand == 0xA1) ||
			   (pCommand == 0xE3) || (pCommand == 0xE1) || (pCommand == 0xE4) ||
			   (pCommand == 0xF6) || (pCommand == 0xF3) || (pCommand == 0xF4) ||
			   (pCommand == 0xF5) || (pCommand == 0xF1) || (pCommand == 0xF2) ||
			   (pCommand == 0xEF) || (pCommand == 0xC6) || (pCommand == 0xE6) ||
			   (pCommand == 0xB0) || (pCommand == 0xE2) || (pCommand == 0xE0) ||
			   (pCommand == 0x5C) || (pCommand == 0x5E) || (pCommand == 0xE8) ||
			   (pCommand == 0x45)){

				// Any opcode in this list that no earlier branch has matched is decoded here with
				// the common layout.
				tReturner += "N/A: ";
				if((pDevice & 0x1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x2) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x4) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Transport Dependent: ";
				if((pDevice & 0x10) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x20) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x40) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";				
				if((pDevice & 0x80) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pCommand == 0xF8) || (pCommand == 0xF9)){

				tReturner += "N/A: ";
				if((pDevice & 0x1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x2) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x4) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Transport Dependent: ";
				if((pDevice & 0x10) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x20) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x40) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x80) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pCommand == 0x60) || (pCommand == 0x61) ||
			         (pCommand == 0x63)){

				// Opcodes 0x60, 0x61 and 0x63 form the last named branch. Anything not matched by
				// now goes to the default interpretation.
				tReturner += "N/A: ";
				if((pDevice & 0x1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x2) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x4) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Transport Dependent: ";
				if((pDevice & 0x10) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x20) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "N/A: ";
				if((pDevice & 0x40) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Obsolete: ";
				if((pDevice & 0x80) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else{

				// Any command code not listed above lands here. The "--Default Interpretation--"
				// header tells the reader that these labels are generic, not command specific.
				// This header line ends with Environment.NewLine, while the bit lines use "\n".
				tReturner += "--Default Interpretation--" + Environment.NewLine;

				// Example: opcode 0xEC appears in none of the lists above, so pDevice 0x40 gives
				// the header, three "Command Specific: 0" lines, then "Command Specific: 0",
				// "Device Select: 0", "Obsolete: 0", "Command Specific: 1", "Obsolete: 0" and
				// "Byte Value: 64 (0x40)".
				if((pDevice & 0x1) > 0){
					tReturner += "Command Specific: 1\n";
				}else{
					tReturner += "Command Specific: 0\n";
				}

				if((pDevice & 0x2) > 0){
					tReturner += "Command Specific: 1\n";
				}else{
					tReturner += "Command Specific: 0\n";
				}

				if((pDevice & 0x4) > 0){
					tReturner += "Command Specific: 1\n";
				}else{
					tReturner += "Command Specific: 0\n";
				}

				if((pDevice & 0x8) > 0){
					tReturner += "Command Specific: 1\n";
				}else{
					tReturner += "Command Specific: 0\n";
				}

				// Only the default branch names bit 4 "Device Select". In every named branch the
				// same bit reads "Transport Dependent".
				if((pDevice & 0x10) > 0){
					tReturner += "Device Select: 1\n";
				}else{
					tReturner += "Device Select: 0\n";
				}

				if((pDevice & 0x20) > 0){
					tReturner += "Obsolete: 1\n";
				}else{
					tReturner += "Obsolete: 0\n";
				}

				if((pDevice & 0x40) > 0){
					tReturner += "Command Specific: 1\n";
				}else{
					tReturner += "Command Specific: 0\n";
				}

				if((pDevice & 0x80) > 0){
					tReturner += "Obsolete: 1\n";
				}else{
					tReturner += "Obsolete: 0\n";
				}
			}

			// The raw byte is printed on every path, including the default one, so the decoded
			// labels can always be checked against the value. Example: 0xE0 prints "Byte Value:
			// 224 (0xE0)".
			tReturner += "Byte Value: " + pDevice.ToString() + " (0x" + pDevice.ToString("X2") + ")\n";

			return tReturner;
		}
		/* !DEVICE REGISTERS */

		/* ERROR REGISTERS */
		public static string GetErrorRegister(SmartError pError){
			// The result starts with a newline, as in the other listings. The error byte read
			// throughout is mErrorDescription.mErrorField, and the opcode comes from the entry at
			// index 4.
			string tReturner = "\n";

			// Only the command code in mContent selects a branch, except where mFeatureField is
			// also compared. For those commands (0xB0, 0xB1, 0xB6, 0xF9) the same code can fall
			// into different branches depending on its feature value.
			if(pError.mErrorCommands[4].mContent == 0xC0){
				// For 0xC0, bit 0 is "Media Error", bit 2 "Abort" and bit 4 "Address Not Found",
				// and the rest are N/A. Example: error 0x14 sets Abort and Address Not Found and
				// ends with "Byte Value: 20 (0x14)".
				tReturner += "Media Error: ";		
				// The masks here are written in decimal (1, 2, 4 up to 128). They select the same
				// bits as the hex masks 0x1 to 0x80 used by the other methods.
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Address Not Found: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pError.mErrorCommands[4].mContent == 0xCD) ||
			         (pError.mErrorCommands[4].mContent == 0x38)){
				// Opcodes 0xCD and 0x38 use exactly the labels of the 0xC0 branch: Media Error on
				// bit 0, Abort on bit 2 and Address Not Found on bit 4.
				tReturner += "Media Error: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Address Not Found: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pError.mErrorCommands[4].mContent == 0x03) ||
			         (pError.mErrorCommands[4].mContent == 0x87) ||
			         (pError.mErrorCommands[4].mContent == 0xE5)){

				// For 0x03, 0x87 and 0xE5, only bit 2 carries a name ("Abort"). The other seven
				// bits print as N/A.
				tReturner += "N/A: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if(pError.mErrorCommands[4].mContent == 0x51){

				// For 0x51, bit 0 prints as "Obsolete" and bit 2 as "Abort". Every other bit is
				// N/A.
				tReturner += "Obsolete: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pError.mErrorCommands[4].mContent == 0xE7) ||
			         (pError.mErrorCommands[4].mContent == 0xEA)){

				// Opcodes 0xE7 and 0xEA name only the abort bit. Error 0x04 gives "Abort: 1", and
				// all other lines read N/A with their bit values.
				tReturner += "N/A: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pError.mErrorCommands[4].mContent == 0xC8) ||
			         (pError.mErrorCommands[4].mContent == 0x25)){

				// 0xC8 and 0x25 use the read-style layout: Obsolete on bits 0, 1, 3 and 5, Abort
				// on 2, Address Not Found on 4, Uncorrectable Data on 6 and Interface CRC on 7.
				// Example: error 0x84 sets Abort and Interface CRC.
				tReturner += "Obsolete: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Address Not Found: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Uncorrectable Data: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Interface CRC: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if(pError.mErrorCommands[4].mContent == 0x2F){

				// Opcode 0x2F names bits 2, 4, 6 and 7 like the read-style branches. Bit 0 is
				// Obsolete, and bits 1, 3 and 5 are N/A instead of Obsolete.
				tReturner += "Obsolete: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Address Not Found: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Uncorrectable Data: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Interface CRC: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pError.mErrorCommands[4].mContent == 0xC4) ||
			         (pError.mErrorCommands[4].mContent == 0x20) ||
			         (pError.mErrorCommands[4].mContent == 0x40)){

				// Opcodes 0xC4, 0x20 and 0x40 repeat the 0xC8 read-style labels exactly.
				tReturner += "Obsolete: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Address Not Found: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Uncorrectable Data: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Interface CRC: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if(pError.mErrorCommands[4].mContent == 0x2A){

				// Opcode 0x2A differs from the read-style layout only at bit 0, which is named
				// "Completion Time Out". GetMeaning returns its timed-out sentence for this same
				// bit on this opcode.
				tReturner += "Completion Time Out: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Address Not Found: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Uncorrectable Data: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Interface CRC: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pError.mErrorCommands[4].mContent == 0xF9) ||
			         (pError.mErrorCommands[4].mContent == 0xF9) && (pError.mErrorCommands[4].mFeatureField == 0x01)){

				// This branch names bit 0 Obsolete, bit 2 Abort and bit 4 Address Not Found. Bits
				// 1, 3, 5, 6 and 7 are N/A.
				tReturner += "Obsolete: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Address Not Found: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pError.mErrorCommands[4].mContent == 0xD6) ||
			         (pError.mErrorCommands[4].mContent == 0x3F)){

				// Opcodes 0xD6 and 0x3F use the same labels as the 0xF9 branch above: Abort on bit
				// 2 and Address Not Found on bit 4.
				tReturner += "Obsolete: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Address Not Found: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pError.mErrorCommands[4].mContent == 0xB0) && (pError.mErrorCommands[4].mFeatureField == 0xD4)){

				// Only a 0xB0 entry whose feature byte is 0xD4 reaches this branch. A 0xB0 entry
				// whose feature matches none of the 0xB0 branches falls to the default block.
				tReturner += "Obsolete: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Address Not Found: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pError.mErrorCommands[4].mContent == 0x35) || (pError.mErrorCommands[4].mContent == 0x3D) ||
			         (pError.mErrorCommands[4].mContent == 0x39) || (pError.mErrorCommands[4].mContent == 0xCE) ||
			         (pError.mErrorCommands[4].mContent == 0x34)){

				// The write opcodes 0x35, 0x3D, 0x39, 0xCE and 0x34 read bit 6 as "Write
				// Protected" rather than "Uncorrectable Data". Bit 7 stays Interface CRC.
				tReturner += "N/A: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Address Not Found: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Write Protected: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Interface CRC: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if(pError.mErrorCommands[4].mContent == 0x3A){

				// 0x3A combines the two special labels: "Completion Time Out" on bit 0 and "Write
				// Protected" on bit 6, with Abort, Address Not Found and Interface CRC as in the
				// write branch.
				tReturner += "Completion Time Out: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Address Not Found: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Write Protected: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Interface CRC: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pError.mErrorCommands[4].mContent == 0xB1) && (pError.mErrorCommands[4].mFeatureField == 0xC3)){

				// For 0xB1 with feature 0xC3, only the abort bit is named. 0xB1 with features 0xC0
				// to 0xC2 is decoded in a later branch, and any other 0xB1 feature goes to the
				// default.
				tReturner += "N/A: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if(pError.mErrorCommands[4].mContent == 0x00){

				// Opcode 0x00 names only bit 2 (Abort). Bits 0 and 1 are Obsolete, and bits 3 to 7
				// are N/A.
				tReturner += "Obsolete: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if(pError.mErrorCommands[4].mContent == 0xA0){

				// Example: error 0x52 gives "End of Media: 1". The Sense Key lines for bits 4 and
				// 6 show 1, and those for bits 5 and 7 show 0.
				tReturner += "Illegal Length Indicator: ";		
				// For 0xA0, bits 4 to 7 are printed separately, each labelled "Sense Key". They
				// are not combined into a single number.
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "End of Media: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Sense Key: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Sense Key: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Sense Key: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Sense Key: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if(pError.mErrorCommands[4].mContent == 0xC7){

				// Opcode 0xC7 uses the read-style layout, the same as 0xC8: Uncorrectable Data on
				// bit 6 and Interface CRC on bit 7.
				tReturner += "Obsolete: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Address Not Found: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Uncorrectable Data: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Interface CRC: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if(pError.mErrorCommands[4].mContent == 0x26){

				// Opcode 0x26 also uses the read-style labels, with Obsolete on bits 0, 1, 3 and
				// 5.
				tReturner += "Obsolete: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Address Not Found: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Uncorrectable Data: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Interface CRC: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if(pError.mErrorCommands[4].mContent == 0x27){

				// For 0x27, only Abort (bit 2) and Interface CRC (bit 7) are named. These are also
				// the only two bits GetMeaning checks for this opcode.
				tReturner += "N/A: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Interface CRC: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pError.mErrorCommands[4].mContent == 0xCA) || (pError.mErrorCommands[4].mContent == 0xC3) ||
			         (pError.mErrorCommands[4].mContent == 0x30)){

				// 0xCA, 0xC3 and 0x30 use the write-style layout with bit 6 as Write Protected,
				// and with bit 0 as N/A instead of Obsolete.
				tReturner += "N/A: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Address Not Found: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Write Protected: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Interface CRC: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pError.mErrorCommands[4].mContent == 0xCC) || (pError.mErrorCommands[4].mContent == 0x36)){

				// Opcodes 0xCC and 0x36 use the write-style layout with bit 0 shown as Obsolete.
				tReturner += "Obsolete: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Address Not Found: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Write Protected: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Interface CRC: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if(pError.mErrorCommands[4].mContent == 0x37){

				// For 0x37, bit 0 is Obsolete, bit 2 Abort and bit 4 Address Not Found. The
				// remaining bits, including 6 and 7, are N/A.
				tReturner += "Obsolete: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Address Not Found: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if(((pError.mErrorCommands[4].mContent == 0xB0) && (pError.mErrorCommands[4].mFeatureField == 0xD0)) ||
			         ((pError.mErrorCommands[4].mContent == 0xB0) && (pError.mErrorCommands[4].mFeatureField == 0xD5))){

				// && binds tighter than ||, so this matches 0xB0 with feature 0xD0 or with feature
				// 0xD5. Both get the read-style labels for bits 2, 4, 6 and 7.
				tReturner += "Obsolete: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Address Not Found: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Uncorrectable Data: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Interface CRC: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pError.mErrorCommands[4].mContent == 0x29) || (pError.mErrorCommands[4].mContent == 0x24) ||
			         (pError.mErrorCommands[4].mContent == 0x42)){

				// Opcodes 0x29, 0x24 and 0x42 repeat the read-style labels used for 0xC8.
				tReturner += "Obsolete: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}  
				
				tReturner += "Obsolete: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Address Not Found: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Obsolete: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Uncorrectable Data: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Interface CRC: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pError.mErrorCommands[4].mContent == 0xB6) && (pError.mErrorCommands[4].mFeatureField == 0x10)){

				// For 0xB6 with feature 0x10, bits 0 and 1 get their own names. GetMeaning checks
				// bit 1 before bit 0 for the same entry.
				tReturner += "Insufficient Cache: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Insufficient LBA Range: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pError.mErrorCommands[4].mContent == 0xB6) && (pError.mErrorCommands[4].mFeatureField == 0x11)){

				// For 0xB6 with feature 0x11, bit 0 is named "Attempted Partial Range Removal from
				// Pinned Set". Apart from Abort on bit 2, the rest are N/A.
				tReturner += "Attempted Partial Range Removal from Pinned Set: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if(((pError.mErrorCommands[4].mContent == 0xB6) && (pError.mErrorCommands[4].mFeatureField == 0x12)) ||
			         ((pError.mErrorCommands[4].mContent == 0xB6) && (pError.mErrorCommands[4].mFeatureField == 0x13)) ||
			         ((pError.mErrorCommands[4].mContent == 0xB6) && (pError.mErrorCommands[4].mFeatureField == 0x14))){ 
				
				// 0xB6 with feature 0x12, 0x13 or 0x14 names only the abort bit. 0xB6 with any
				// feature outside 0x10 to 0x14 goes to the default block.
				tReturner += "N/A: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pError.mErrorCommands[4].mContent == 0xD1) ||
			         ((pError.mErrorCommands[4].mContent == 0xB1) && (pError.mErrorCommands[4].mFeatureField == 0xC0)) ||
			         ((pError.mErrorCommands[4].mContent == 0xB1) && (pError.mErrorCommands[4].mFeatureField == 0xC1)) ||
			         ((pError.mErrorCommands[4].mContent == 0xB1) && (pError.mErrorCommands[4].mFeatureField == 0xC2)) ||
			         (pError.mErrorCommands[4].mContent == 0x92) || (pError.mErrorCommands[4].mContent == 0xE1) ||
			         (pError.mErrorCommands[4].mContent == 0xA1) || (pError.mErrorCommands[4].mContent == 0xE3) ||
			         (pError.mErrorCommands[4].mContent == 0xE4) || (pError.mErrorCommands[4].mContent == 0xF6) ||
			         (pError.mErrorCommands[4].mContent == 0xF3) || (pError.mErrorCommands[4].mContent == 0xF4) ||
			         (pError.mErrorCommands[4].mContent == 0xF5) || (pError.mErrorCommands[4].mContent == 0xF1) ||
			         (pError.mErrorCommands[4].mContent == 0xF2) || (pError.mErrorCommands[4].mContent == 0xEF) ||
			         (pError.mErrorCommands[4].mContent == 0xC6) || (pError.mErrorCommands[4].mContent == 0xE6) ||
			         ((pError.mErrorCommands[4].mContent == 0xB0) && (pError.mErrorCommands[4].mFeatureField == 0xD9)) ||
			         ((pError.mErrorCommands[4].mContent == 0xB0) && (pError.mErrorCommands[4].mFeatureField == 0xD2)) ||
			         ((pError.mErrorCommands[4].mContent == 0xB0) && (pError.mErrorCommands[4].mFeatureField == 0xD8)) ||
			         ((pError.mErrorCommands[4].mContent == 0xB0) && (pError.mErrorCommands[4].mFeatureField == 0xDA)) ||
			         (pError.mErrorCommands[4].mContent == 0xE2) || (pError.mErrorCommands[4].mContent == 0xE0) ||
			         (pError.mErrorCommands[4].mContent == 0x5C) || (pError.mErrorCommands[4].mContent == 0x5E) ||
			         (pError.mErrorCommands[4].mContent == 0xE8) || (pError.mErrorCommands[4].mContent == 0x45)){

				// This long test mixes bare opcodes with 0xB1 and 0xB0 entries restricted to
				// certain features. Every match gets the same two names: Abort on bit 2 and
				// Interface CRC on bit 7.
				tReturner += "N/A: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Interface CRC: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pError.mErrorCommands[4].mContent == 0xF8) || ((pError.mErrorCommands[4].mContent == 0xF9) && (pError.mErrorCommands[4].mFeatureField == 0x02)) ||
			         ((pError.mErrorCommands[4].mContent == 0xF9) && (pError.mErrorCommands[4].mFeatureField == 0x03)) || 
			         (pError.mErrorCommands[4].mContent == 0xF9) && (pError.mErrorCommands[4].mFeatureField == 0x04)){

				// Opcode 0xF8 and the 0xF9 entries listed with features 2 to 4 are named like the
				// branch above: Abort on bit 2 and Interface CRC on bit 7.
				tReturner += "N/A: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Interface CRC: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else if((pError.mErrorCommands[4].mContent == 0x60) || (pError.mErrorCommands[4].mContent == 0x61) ||
			         (pError.mErrorCommands[4].mContent == 0x63)){

				// Opcodes 0x60, 0x61 and 0x63 name bits 0, 2, 4, 6 and 7. GetMeaning reads these
				// same five bits, together with status bit 7, for these opcodes.
				tReturner += "Command Timeout: ";		
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Address Not Found: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "N/A: ";				
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner  += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Uncorrectable Data: ";				
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Interface CRC: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

			}else{
			  // Command codes with no branch above use these generic labels. Bits 3 and 5 are
			  // shown as "Command Specific".
			  tReturner += "--Default Interpretation--" + Environment.NewLine;

				// Example: opcode 0xEC matches no branch, so error 0x04 prints the header and then
				// "Abort: 1". The other seven generic lines show 0, and the block ends with "Byte
				// Value: 4 (0x04)".
				tReturner += "Command Timeout: ";
				if((pError.mErrorDescription.mErrorField & 1) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "End of Media: ";
				if((pError.mErrorDescription.mErrorField & 2) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Abort: ";
				if((pError.mErrorDescription.mErrorField & 4) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Command Specific: ";
				if((pError.mErrorDescription.mErrorField & 8) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Address Not Found: ";
				if((pError.mErrorDescription.mErrorField & 16) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Command Specific: ";
				if((pError.mErrorDescription.mErrorField & 32) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}

				tReturner += "Uncorrectable Data: ";
				if((pError.mErrorDescription.mErrorField & 64) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
				
				tReturner += "Interface CRC: ";				
				if((pError.mErrorDescription.mErrorField & 128) > 0){
					tReturner += "1\n";
				}else{
					tReturner += "0\n";
				}
			}

			// The byte line is added on every path, default included. Example: 0x84 prints "Byte
			// Value: 132 (0x84)".
			tReturner += "Byte Value: " + pError.mErrorDescription.mErrorField.ToString() + 
				" (0x" + pError.mErrorDescription.mErrorField.ToString("X2") + ")\n";

			// The returned text has the leading newline, eight bit lines (nine lines when the
			// default header is present) and the byte line.
			return tReturner;
		} /* GetErrorRegister(SmartError pError) */


		/// <summary>
		/// One flag per bit of a register byte, PosN being bit N. GetMeaning casts these to int and
		/// masks them against the error, status and feature bytes.
		/// </summary>
		[Flags] public enum Position : int {
			/// <summary>
			/// Represents 0x1
			/// </summary>
			PosZero = 1,
			/// <summary>
			/// Represents 0x2
			/// </summary>
			PosOne = 2,
			/// <summary>
			/// Represents 0x4
			/// </summary>
			PosTwo = 4,
			/// <summary>
			/// Represents 0x8
			/// </summary>
			PosThree = 8,
			/// <summary>
			/// Represents 0x10
			/// </summary>
			PosFour = 16,
			/// <summary>
			/// Represents 0x20
			/// </summary>
			PosFive = 32,
			/// <summary>
			/// Represents 0x40
			/// </summary>
			PosSix = 64,
			/// <summary>
			/// Represents 0x80
			/// </summary>
			PosSeven = 128,
		} /* Position Enumeration */

		/// <summary>
		/// Bits 0 to 3 and 6 to 7 always get the same label. Bits 4 and 5 are renamed according to
		/// the command in mErrorCommands[4]. That entry must exist, so the array needs at least
		/// five elements.
		/// </summary>
		public static string GetStatusRegister(SmartError pError){
			// Unlike GetErrorRegister, most of this method needs no opcode. Only the labels for
			// bits 4 and 5 depend on mErrorCommands[4].mContent.
			string tReturner = "\n";

			// Status bit 0 is the same bit GetMeaning checks before it decodes the error byte at
			// all. A 0 here means that method returns "Unknown" unless the transport value is
			// 0xFF.
			if((pError.mErrorDescription.mStatusField & 0x1) > 0){
				tReturner += "Error: 1\n";
			}else{
				tReturner += "Error: 0\n";
			}
			
			// Bits 1 and 2 both print as "Obsolete". In the output they can be told apart only by
			// order.
			if((pError.mErrorDescription.mStatusField & 0x2) > 0){
				tReturner += "Obsolete: 1\n";
			}else{
				tReturner += "Obsolete: 0\n";
			}
			
			if((pError.mErrorDescription.mStatusField & 0x4) > 0){
				tReturner += "Obsolete: 1\n";
			}else{
				tReturner += "Obsolete: 0\n";
			}
			
			// Bit 3 is always labelled "Data Request", whatever the command.
			if((pError.mErrorDescription.mStatusField & 0x8) > 0){
				tReturner += "Data Request: 1\n";
			}else{
				tReturner += "Data Request: 0\n";
			}

			// For the stream and stream-configuration codes listed here, bit 4 is shown as
			// "Deferred Write Error". The second list labels it "Service", and every other code
			// gets "Command Specific".
			if((pError.mErrorCommands[4].mContent == 0x51) || (pError.mErrorCommands[4].mContent == 0x2A) ||
			   (pError.mErrorCommands[4].mContent == 0x2B) || (pError.mErrorCommands[4].mContent == 0x3A) ||
			   (pError.mErrorCommands[4].mContent == 0x3B)){
				// Example: command 0x2B with status 0x10 prints "Deferred Write Error: 1". 0x2B is
				// in this list but has no branch of its own in GetErrorRegister.
				if((pError.mErrorDescription.mStatusField & 0x10) > 0){
					tReturner += "Deferred Write Error: 1\n";
				}else{
					tReturner += "Deferred Write Error: 0\n";
				}
			}else if((pError.mErrorCommands[4].mContent == 0xA0) || (pError.mErrorCommands[4].mContent == 0xC7) ||
			         (pError.mErrorCommands[4].mContent == 0x26) || (pError.mErrorCommands[4].mContent == 0xCC) ||
			   		 (pError.mErrorCommands[4].mContent == 0x36)){
				// Example: command 0xA0 with status 0x50 prints "Service: 1" here and "Device
				// Ready: 1" further down.
				if((pError.mErrorDescription.mStatusField & 0x10) > 0){
					tReturner += "Service: 1\n";
				}else{
					tReturner += "Service: 0\n";
				}
			}else{
				// Any opcode in neither list, such as 0xC8, shows bit 4 as "Command Specific".
				if((pError.mErrorDescription.mStatusField & 0x10) > 0){
					tReturner += "Command Specific: 1\n";
				}else{
					tReturner += "Command Specific: 0\n";
				}
			}

			// This list differs from the bit 4 list: it adds 0x2F and 0x3F. For these codes bit 5
			// reads as "Stream Error", and for all others it reads as "Device Fault".
			if((pError.mErrorCommands[4].mContent == 0x51) || (pError.mErrorCommands[4].mContent == 0x2B) ||
			   (pError.mErrorCommands[4].mContent == 0x3B) || (pError.mErrorCommands[4].mContent == 0x2A) ||
			   (pError.mErrorCommands[4].mContent == 0x3A) || (pError.mErrorCommands[4].mContent == 0x2F) ||
			   (pError.mErrorCommands[4].mContent == 0x3F)){
				// Example: command 0x2F with status 0x21 gives "Error: 1" and "Stream Error: 1".
				// 0x2F is in this list but not in the bit 4 list, so its bit 4 line reads "Command
				// Specific".
				if((pError.mErrorDescription.mStatusField & 0x20) > 0){
					tReturner += "Stream Error: 1\n";
				}else{
					tReturner += "Stream Error: 0\n";
				}
			}else{
				// For every other opcode, such as 0xC8, bit 5 reads "Device Fault".
				if((pError.mErrorDescription.mStatusField & 0x20) > 0){
					tReturner += "Device Fault: 1\n";
				}else{
					tReturner += "Device Fault: 0\n";
				}
			}

			// Bit 6 is labelled "Device Ready" for every command.
			if((pError.mErrorDescription.mStatusField & 0x40) > 0){
				tReturner += "Device Ready: 1\n";
			}else{
				tReturner += "Device Ready: 0\n";
			}
			
			// Bit 7 is labelled "Busy". GetMeaning uses this same bit, for opcodes 0x60, 0x61 and
			// 0x63, to choose between wording about an earlier command and wording about the
			// current one.
			if((pError.mErrorDescription.mStatusField & 0x80) > 0){
				tReturner += "Busy: 1\n";
			}else{
				tReturner += "Busy: 0\n";
			}

			// Example: status 0x51 sets Error, Device Ready and bit 4. It prints "Byte Value: 81
			// (0x51)".
			tReturner += "Byte Value: " + pError.mErrorDescription.mStatusField.ToString() + 
				" (0x" + pError.mErrorDescription.mStatusField.ToString("X2") + ")\n";
			
			// As with the other listings, the result is the leading newline, eight bit lines and
			// the byte line.
			return tReturner;
		}
		/* !ERROR REGISTERS */
		public static string GetCommandName(byte pCommand){
			// Exact opcodes are looked up first. A byte listed here returns its name at once and
			// never reaches the range groups below.
			switch(pCommand){
				// 0x00 is named "NOP" here. GetMeaning adds a note that an abort is normal for
				// this opcode.
				case 0x00: return "NOP";
				case 0x03: return "CFA Request Extended Error";
				case 0x08: return "Device Reset";
				case 0x20: return "Read Sectors";
				case 0x24: return "Read Sectors Ext";
				case 0x25: return "Read DMA Ext";
				case 0x26: return "Read DMA Queued Ext";
				case 0x27: return "Read Native Max Address Ext";
				case 0x29: return "Read Multiple Ext";
				case 0x2A: return "Read Stream DMA Ext";
				case 0x2B: return "Read Stream Ext";
				// 0x2F also lies in the reserved range 0x2C to 0x2F further down, but the switch
				// returns this name first.
				case 0x2F: return "Read Log Ext";
				case 0x30: return "Write Sectors";
				case 0x34: return "Write Sectors(s) Ext";
				case 0x35: return "Write DMA Ext";
				case 0x36: return "Write DMA Queued Ext";
				case 0x37: return "Set Max Address Ext";
				case 0x38: return "CFA Write Sectors Without Erase";
				case 0x39: return "Write Multiple Ext";
				case 0x3A: return "Write Stream DMA Ext";
				case 0x3B: return "Write Stream Ext";
				case 0x3D: return "Write DMA FUA Ext";
				case 0x3E: return "Write DMA Queued FUA Ext";
				case 0x3F: return "Write Log Ext";
				case 0x40: return "Read Verify Sectors";
				case 0x42: return "Read Verify Sectors Ext";
				case 0x45: return "Write Uncorrectable Ext";
				case 0x47: return "Read Log DMA Ext";
				case 0x51: return "Configure Stream";
				case 0x57: return "Write Log DMA Ext";
				case 0x5C: return "Trusted Receive";
				case 0x5D: return "Trusted Receive DMA";
				case 0x5E: return "Trusted Send";
				case 0x5F: return "Trusted Send DMA";
				case 0x87: return "CFA Translate Sector";
				case 0x90: return "Execute Device Diagnostic";
				case 0x92: return "Download Microcode";
				case 0xA0: return "Packet";
				case 0xA1: return "Identify Packet Device";
				case 0xA2: return "Service";
				// 0x60, 0x61 and 0x63 lie inside the reserved range 0x60 to 0x6F. The switch runs
				// first, so these three get names, while 0x62 and 0x64 to 0x6F come back as
				// "Reserved".
				case 0x60: return "Read FPDMA Queued";
				case 0x61: return "Write FPDMA Queued";
				case 0x63: return "NCQ Queue Management";
				// The name depends only on the opcode. Every 0xB0 entry gets this name whatever
				// its feature byte, even though the error and meaning methods split 0xB0 by
				// feature.
				case 0xB0: return "S.M.A.R.T Command";
				case 0xB1: return "Device Configuration Overlay";
				case 0xB6: return "NV Cache";
				case 0xC0: return "CFA Erase Sectors";
				case 0xC4: return "Read Multiple";
				case 0xC5: return "Write Multiple";
				case 0xC6: return "Set Multiple Mode";
				case 0xC7: return "Read DMA Queued";
				case 0xC8: return "Read DMA";
				case 0xCA: return "Write DMA";
				case 0xCC: return "Write DMA Queued";
				case 0xCD: return "CFA Write Multiple Without Erase";
				case 0xCE: return "Write Multiple FUA Ext";
				case 0xD1: return "Check Media Card Type";
				case 0xE0: return "Standby Immediate";
				case 0xE1: return "Idle Immediate";
				case 0xE2: return "Standby";
				case 0xE3: return "Idle";
				case 0xE4: return "Read Buffer";
				case 0xE5: return "Check Power Mode";
				case 0xE6: return "Sleep";
				case 0xE7: return "Flush Cache";
				case 0xE8: return "Write Buffer";
				case 0xEA: return "Flush Cache Ext";
				case 0xEC: return "Identify Device";
				case 0xEF: return "Set Features";
				case 0xF1: return "Security Set Password";
				case 0xF2: return "Security Unlock";
				case 0xF3: return "Security Erase Prepare";
				case 0xF4: return "Security Erase Unit";
				case 0xF5: return "Security Freeze Lock";
				case 0xF6: return "Security Disable Password";
				case 0xF8: return "Read Native Max Address";
				case 0xF9: return "Set Max Address";
			} /* switch */

			// Range tests are inclusive at both ends and checked in this order: vendor specific,
			// reserved, retired, obsolete. A code reaches a later group only if no earlier group
			// matched.
			if((pCommand >= 0xFA) || (pCommand == 0xF7) || (pCommand == 0xF0) ||
			   ((pCommand >= 0xC1) && (pCommand <= 0xC3)) || (pCommand == 0x9A) ||
			   ((pCommand >= 0x88) && (pCommand <= 0x8F)) || ((pCommand >= 0x80) && (pCommand <= 0x86))){
				// Examples: 0x80 and 0x9A return "Vendor Specific", and so does any byte from 0xFA
				// up to 0xFF.
				return "Vendor Specific";
			}

			if((pCommand == 0x01) || (pCommand == 0x02) || ((pCommand >= 0x04) && (pCommand <= 0x07)) ||
			   ((pCommand >= 0x09) && (pCommand <= 0x0F)) || (pCommand == 0x28) ||
			   ((pCommand >= 0x2C) && (pCommand <= 0x2F)) || ((pCommand >= 0x43) && (pCommand <= 0x44)) ||
			   (pCommand == 0x46) || ((pCommand >= 0x48) && (pCommand <= 0x4F)) ||
			   ((pCommand >= 0x52) && (pCommand <= 0x56)) || ((pCommand >= 0x58) && (pCommand <= 0x5B)) ||
			   ((pCommand >= 0x60) && (pCommand <= 0x6F)) || (pCommand == 0x91) || (pCommand == 0x93) ||
			   ((pCommand >= 0x9B) && (pCommand <= 0x9F)) || ((pCommand >= 0xA3) && (pCommand <= 0xAF)) ||
			   ((pCommand >= 0xB2) && (pCommand <= 0xB5)) || ((pCommand >= 0xB7) && (pCommand <= 0xBF)) ||
			   (pCommand == 0xCF) || (pCommand == 0xD0) || ((pCommand >= 0xD2) && (pCommand <= 0xD9)) ||
			   (pCommand == 0xEB)){
				// Example: 0x28 and 0xEB are not in the switch and fall in no vendor range, so
				// they return "Reserved".
				return "Reserved";
			}

			if(((pCommand >= 0x11) && (pCommand <= 0x1F)) || ((pCommand >= 0x71) && (pCommand <= 0x7F)) ||
			   ((pCommand >= 0x94) && (pCommand <= 0x99)) || ((pCommand >= 0xDB) && (pCommand <= 0xDD)) ||
			   (pCommand == 0xE9)){
				// Example: 0x15 lies in 0x11 to 0x1F and matches no earlier group, so it returns
				// "Retired".
				return "Retired";
			}

			if((pCommand == 0x10) || ((pCommand >= 0x21) && (pCommand <= 0x23)) || 
			   ((pCommand >= 0x31) && (pCommand <= 0x33)) || (pCommand == 0x3C) || 
			   (pCommand == 0x41) || (pCommand == 0x50) || (pCommand == 0x70) || 
			   (pCommand == 0xC9) || (pCommand == 0xCB) || (pCommand == 0xDA) || 
			   (pCommand == 0xDE) || (pCommand == 0xDF) || (pCommand == 0xED) || (pCommand == 0xEE)){
				// Example: 0x10 and 0xC9 reach this last group and return "Obsolete".
				return "Obsolete";
			}

			// Returned for any byte that no group covers.
			return "Unknown";
		}

		/// <summary>
		/// Returns one plain-language sentence for the entry. Within each command's block, the
		/// first set bit in that block's check order wins. For example, error byte 0x84 with
		/// command 0xC8 gives the interface CRC text, because bit 7 is tested before bit 2.
		/// </summary>
		public static string GetMeaning(SmartError pError){
			// A transport value of 0xFF is reported as a hardware reset before any status or error
			// bit is looked at.
			if(pError.mErrorCommands[4].mTransportValue == 0xFF){
				// Because this check comes first, an entry with transport value 0xFF gets this
				// sentence even when status bit 0 is set and error bits are present.
				return "This error represents a hardware reset. It's values are vendor specific.";
			}
			
			// Error bits are read only when status bit 0 is set. Otherwise the method skips to the
			// final "Unknown".
			if((pError.mErrorDescription.mStatusField & 0x1) > 0){
				// These messages are locals, created only when status bit 0 is set. The command
				// blocks below return either one of them or a literal written in place.
				string tDevNotFound =       "The device could not find the specified address.";
				// Most blocks use this general abort text. The "invalid, no device fault" variant
				// on the next line is returned only by the 0xF8/0xF9 block near the end.
				string tAbortCommandDesc =  "The command was aborted by the device because it was invalid or because it was unable to complete it.";
				string tAbortCommandInvalid="The command was aborted because it was invalid. There was no device fault.";
				string tUncorrectableError ="The device encountered uncorrectable data.";
				string tInterfaceCRC =      "Interface CRC detected a bad block of data.";
				// The timed-out text is returned only by the 0x2A and 0x3A blocks. The generic bit
				// 0 check at the end uses a different literal.
				string tCommandTimedOut =   "The command timed out before it could be completed.";
				// The write-protected text is returned only by the write-command blocks (0x35
				// group, 0x3A, 0xCA group and 0xCC group), where bit 6 means write protect.
				string tWriteProtected =    "An error occurred while the media was write protected.";
				// The media error text is returned only by the 0xC0 and 0xCD/0x38 blocks, for bit
				// 0.
				string tMediaError =        "An error occurred with the device's media.";
				// The end-of-media and block-length texts are used only by the 0xA0 block.
				string tEndOfMedia =        "The device reached the end of it's media before the command was completed.";
				string tBlockLengthEIL =    "The Block Length indicated by the command did not match the Block Length on the device's media.";
				
				// These command blocks do not return when none of their tested bits is set.
				// Control then falls through to later blocks and finally to the generic bit checks
				// at the end.
				if(pError.mErrorCommands[4].mContent == 0xC0){
					// Example: command 0xC0 with error 0x11 has bits 0 and 4 set. Bit 4 is tested
					// first, so the address-not-found text wins over the media error text.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
						return tDevNotFound;
					} /* PosFour */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosZero) > 0){
						return tMediaError;
					} /* PosZero */					
				} /* C0 Error Check */
				
				if((pError.mErrorCommands[4].mContent == 0xCD) ||
				   (pError.mErrorCommands[4].mContent == 0x38)){
					// 0xCD and 0x38 test bit 4 and then bit 0, in the same order as the 0xC0
					// block.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
						return tDevNotFound;
					} /* PosFour */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosZero) > 0){
						return tMediaError;
					} /* PosZero */	
				} /* C2 Error Check */
				
				if((pError.mErrorCommands[4].mContent == 0x03) ||
				   (pError.mErrorCommands[4].mContent == 0x87) ||
				   (pError.mErrorCommands[4].mContent == 0xE5)){
					// Only bit 2 is checked for these three opcodes. Example: command 0x03 with
					// error 0x01 skips this block, passes every later one, and reaches the generic
					// bit 0 text "The Command Timed Out, or there was an error with the device's
					// Media."
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				} /* C4 ERROR CHECK */				
				
				if(pError.mErrorCommands[4].mContent == 0x51){
					// For 0x51, only the abort bit returns here. Other bits are left to the
					// generic checks at the end.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				} /* C5 ERROR CHECK */	
				
				if((pError.mErrorCommands[4].mContent == 0xE7) ||
				   (pError.mErrorCommands[4].mContent == 0xEA)){
					// 0xE7 and 0xEA behave like 0x51: bit 2 gives the abort text, and anything
					// else falls through.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				} /* C6 ERROR CHECK */	

				if((pError.mErrorCommands[4].mContent == 0xC8) ||
				   (pError.mErrorCommands[4].mContent == 0x25)){
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
						return tInterfaceCRC;
					} /* PosSeven */
					// Example: command 0xC8 with error 0x44 (bits 6 and 2) returns the
					// uncorrectable data text, because bit 6 is tested before bit 2.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
						return tUncorrectableError;
					} /* PosSix */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
						return tDevNotFound;
					} /* PosFour */					
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				} /* C8 ERROR CHECK */					

				if(pError.mErrorCommands[4].mContent == 0x2F){
					// 0x2F uses the read-style priority 7, 6, 4, 2. Bits 0, 1, 3 and 5 alone fall
					// through to the generic checks.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
						return tInterfaceCRC;
					} /* PosSeven */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
						return tUncorrectableError;
					} /* PosSix */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
						return tDevNotFound;
					} /* PosFour */					
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				} /* 2F ERROR CHECK */

				if((pError.mErrorCommands[4].mContent == 0xC4) ||
				   (pError.mErrorCommands[4].mContent == 0x20) ||
				   (pError.mErrorCommands[4].mContent == 0x40)){
					// 0xC4, 0x20 and 0x40 follow the same 7, 6, 4, 2 priority as the 0xC8 block.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
						return tInterfaceCRC;
					} /* PosSeven */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
						return tUncorrectableError;
					} /* PosSix */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
						return tDevNotFound;
					} /* PosFour */					
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				} /* C4 ERROR CHECK */

				if(pError.mErrorCommands[4].mContent == 0x2A){
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
						return tInterfaceCRC;
					} /* PosSeven */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
						return tUncorrectableError;
					} /* PosSix */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
						return tDevNotFound;
					} /* PosFour */					
					// Here bit 0 is tested before bit 2. Example: command 0x2A with error 0x05
					// returns the timed-out text rather than the abort text.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosZero) > 0){
						return tCommandTimedOut;
					} /* PosZero */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				} /* 2A ERROR CHECK */

				// As in GetErrorRegister, the bare 0xF9 test already matches every feature value,
				// so all 0xF9 entries with status bit 0 set are checked here first.
				if((pError.mErrorCommands[4].mContent == 0xF9) ||
				   (pError.mErrorCommands[4].mContent == 0xF9) && (pError.mErrorCommands[4].mFeatureField == 0x01)){
					// Only bits 4 and 2 are tested. An 0xF9 entry with neither bit set continues
					// to the later blocks, including the 0xF8/0xF9 block that tests bit 7.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
						return tDevNotFound;
					} /* PosFour */					
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				} /* E2 ERROR CHECK */
				
				if((pError.mErrorCommands[4].mContent == 0xD6) ||
				   (pError.mErrorCommands[4].mContent == 0x3F)){
					// 0xD6 and 0x3F test address-not-found before abort, and nothing else.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
						return tDevNotFound;
					} /* PosFour */					
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				} /* E3 ERROR CHECK */

				if((pError.mErrorCommands[4].mContent == 0xB0) && (pError.mErrorCommands[4].mFeatureField == 0xD4)){
					// Only 0xB0 with feature 0xD4 is tested here. It uses the same bit 4, then bit
					// 2 order as the blocks just above.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
						return tDevNotFound;
					} /* PosFour */					
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				} /* E8 ERROR CHECK */

				// For write commands, bit 6 is read as write protect rather than uncorrectable
				// data. Bit 4 is tested before it here.
				if((pError.mErrorCommands[4].mContent == 0x35) || (pError.mErrorCommands[4].mContent == 0x3D) ||
				   (pError.mErrorCommands[4].mContent == 0x39) || (pError.mErrorCommands[4].mContent == 0xCE) ||
				   (pError.mErrorCommands[4].mContent == 0x34)){
					// Example: command 0x35 with error 0x50 (bits 6 and 4) returns the
					// address-not-found text, because bit 4 comes before the write-protect check.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
						return tInterfaceCRC;
					} /* PosSeven */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
						return tDevNotFound;
					} /* PosFour */					
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
						return tWriteProtected;
					} /* PosSix */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				} /* CA ERROR CHECK */

				if(pError.mErrorCommands[4].mContent == 0x3A){
					// The order here is 7, 4, 0, 6, 2. Example: command 0x3A with error 0x41
					// returns the timed-out text, since bit 0 is checked before bit 6.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
						return tInterfaceCRC;
					} /* PosSeven */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
						return tDevNotFound;
					} /* PosFour */					
					if((pError.mErrorDescription.mErrorField & (int)Position.PosZero) > 0){
						return tCommandTimedOut;
					} /* PosZero */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
						return tWriteProtected;
					} /* PosSix */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				} /* CC ERROR CHECK */

				if((pError.mErrorCommands[4].mContent == 0xB1) && (pError.mErrorCommands[4].mFeatureField == 0xC3)){
					// 0xB1 with feature 0xC3 returns only on abort. Other bits fall through to the
					// generic checks.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				} /* D1 ERROR CHECK */

				// For 0x00, an abort is expected, so the note is appended to the standard abort
				// text.
				if(pError.mErrorCommands[4].mContent == 0x00){
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						// Example: command 0x00 with error 0x04 returns the abort text followed by
						// the extra sentence. Error 0x00 with status bit 0 set passes every check
						// and ends at "Unknown".
						return tAbortCommandDesc + " This is normal behaviour for this command.";
					} /* PosTwo */
				}

				// For 0xA0, end of media (bit 1) is checked before the block length indicator (bit
				// 0), and both before abort.
				if(pError.mErrorCommands[4].mContent == 0xA0){
					// Example: command 0xA0 with error 0x03 returns the end-of-media text, not the
					// block length text.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosOne) > 0){
						return tEndOfMedia;
					} /* PosOne */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosZero) > 0){
						return tBlockLengthEIL;
					} /* PosZero */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				} /* A0 ERROR CHECK */

				if(pError.mErrorCommands[4].mContent == 0xC7){
					// 0xC7 uses the read-style priority: CRC, then uncorrectable, then address not
					// found, then abort.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
						return tInterfaceCRC;
					} /* PosSeven */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
						return tUncorrectableError;
					} /* PosSix */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
						return tDevNotFound;
					} /* PosFour */					
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				}

				if(pError.mErrorCommands[4].mContent == 0x26){
					// 0x26 follows the same 7, 6, 4, 2 priority as 0xC7.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
						return tInterfaceCRC;
					} /* PosSeven */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
						return tUncorrectableError;
					} /* PosSix */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
						return tDevNotFound;
					} /* PosFour */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				}

				if((pError.mErrorCommands[4].mContent == 0xB0) && (pError.mErrorCommands[4].mFeatureField == 0xD0) ||
				   (pError.mErrorCommands[4].mContent == 0xB0) && (pError.mErrorCommands[4].mFeatureField == 0xD5)){
					// && binds tighter than ||, so this matches 0xB0 with feature 0xD0 or 0xD5
					// only. Both use the read-style priority.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
						return tInterfaceCRC;
					} /* PosSeven */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
						return tUncorrectableError;
					} /* PosSix */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
						return tDevNotFound;
					} /* PosFour */					
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				}

				if((pError.mErrorCommands[4].mContent == 0x29) || (pError.mErrorCommands[4].mContent == 0x24) ||
				   (pError.mErrorCommands[4].mContent == 0x42)){
					// 0x29, 0x24 and 0x42 share the read-style priority of the 0xC8 block.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
						return tInterfaceCRC;
					} /* PosSeven */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
						return tUncorrectableError;
					} /* PosSix */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
						return tDevNotFound;
					} /* PosFour */					
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				}

				if(pError.mErrorCommands[4].mContent == 0x27){
					// Only bits 7 and 2 are tested for 0x27. Example: error 0x10 skips this block
					// and the generic checks return the address-not-found text.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
						return tInterfaceCRC;
					} /* PosSeven */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				}

				if(pError.mErrorCommands[4].mContent == 0x37){
					// 0x37 tests address-not-found and then abort. Bits 6 and 7 are left to the
					// generic checks.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
						return tDevNotFound;
					} /* PosFour */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				}

				if((pError.mErrorCommands[4].mContent == 0xCA) || (pError.mErrorCommands[4].mContent == 0xC3) ||
				   (pError.mErrorCommands[4].mContent == 0x30)){
					// 0xCA, 0xC3 and 0x30 use the write-style priority 7, 4, 6, 2, with bit 6 read
					// as write protect.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
						return tInterfaceCRC;
					} /* PosSeven */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
						return tDevNotFound;
					} /* PosFour */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
						return tWriteProtected;
					} /* PosSix */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				}

				if((pError.mErrorCommands[4].mContent == 0xCC) || (pError.mErrorCommands[4].mContent == 0x36)){
					// 0xCC and 0x36 use the same write-style priority as the 0xCA block.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
						return tInterfaceCRC;
					} /* PosSeven */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
						return tDevNotFound;
					} /* PosFour */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
						return tWriteProtected;
					} /* PosSix */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				}

				// Both of these messages are returned as literals rather than from the shared
				// strings above.
				if((pError.mErrorCommands[4].mContent == 0xB6) && (pError.mErrorCommands[4].mFeatureField == 0x10)){
					// Bit 1 is checked before bit 0. Example: 0xB6/0x10 with error 0x03 returns
					// "Insufficient LBA Range Entries."
					if((pError.mErrorDescription.mErrorField & (int)Position.PosOne) > 0){
						return "Insufficient LBA Range Entries.";
					} /* PosOne */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosZero) > 0){
						return "Insufficient NV Cache Space.";
					} /* PosZero */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				}

				// The else attaches to the 0xB6/0x11 test only. Every other command, including
				// those already handled above, enters this else. Only 0x60, 0x61 and 0x63 return
				// from inside it.
				if((pError.mErrorCommands[4].mContent == 0xB6) && (pError.mErrorCommands[4].mFeatureField == 0x11)){
					// For 0xB6/0x11, bit 0 takes priority over abort. If neither bit is set, this
					// if does nothing and control skips the else, continuing to the 0xB6/0x12
					// block and then the generic checks.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosZero) > 0){
						return "Attempted Partial Range Removal from Pinned Set.";
					} /* PosZero */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				} else {
					// Once the outer status bit 0 test has passed, a 0x60 entry always returns
					// inside this block. Every path ends in a return, so the generic checks are
					// never reached for it.
					if(pError.mErrorCommands[4].mContent == 0x60){
						// A clear busy bit (status bit 7) is read as the error belonging to an
						// earlier queued command, not to the one logged here.
						if((pError.mErrorDescription.mStatusField & (int)Position.PosSeven) == 0x00){
							// Example: status 0x41 (bit 0 set, busy clear) with error 0x10 returns
							// "The device could not find a specific address before the current
							// command executed."
							if((pError.mErrorDescription.mErrorField & (int)Position.PosZero) > 0){
								return "A command timed out before the current command executed.";
							} /* PosZero */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosOne) > 0){
								return "An End of Media error occurred before the current command executed.";
							} /* PosOne */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
								return "The device could not find a specific address before the current command executed.";
							} /* PosFour */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
								return "The device encountered Uncorrectable Data before the current command executed.";
							} /* PosSix */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
								return "An Interface CRC error occurred before the current command executed.";
							} /* PosSeven */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
								return "Another command was aborted before the current command executed.";
							} /* PosTwo */
							// Reached when none of bits 0, 1, 2, 4, 6 or 7 is set, for example
							// error 0x08. The sentence is general, but it still names an earlier
							// command.
							return "An error occurred before the current command executed.";
						}
						// Busy is set from here on. The priority is bits 0, 1, 4, 6, 7 and then 2.
						// Example: status 0x81 with error 0x41 returns "The current command timed
						// out.", and error 0x84 returns the CRC sentence.
						if((pError.mErrorDescription.mErrorField & (int)Position.PosZero) > 0){
							return "The current command timed out.";
						} /* PosZero */
						if((pError.mErrorDescription.mErrorField & (int)Position.PosOne) > 0){
							return "An End of Media error occurred during the execution of the current command.";
						} /* PosOne */
						if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
							return "The device could not find the address specified by the current command.";
						} /* PosFour */
						if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
							return "The device encountered Uncorrectable Data during execution of the current command.";
						} /* PosSix */
						if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
							return "An Interface CRC error occurred during execution of the current command.";
						} /* PosSeven */
						if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
							return "The current command was aborted because it could not be completed or because it was invalid.";
						} /* PosTwo */
						return "An error occurred during execution of the current command.";
					} /* Queued Read Command */
					// 0x61 mirrors the 0x60 block line for line, with the same status bit 7 split
					// and the same bit priority.
					if(pError.mErrorCommands[4].mContent == 0x61){
						if((pError.mErrorDescription.mStatusField & (int)Position.PosSeven) == 0x00){
							if((pError.mErrorDescription.mErrorField & (int)Position.PosZero) > 0){
								return "A command timed out before the current command executed.";
							} /* PosZero */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosOne) > 0){
								return "An End of Media error occurred before the current command executed.";
							} /* PosOne */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
								return "The device could not find a specific address before the current command executed.";
							} /* PosFour */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
								return "The device encountered Uncorrectable Data before the current command executed.";
							} /* PosSix */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
								return "An Interface CRC error occurred before the current command executed.";
							} /* PosSeven */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
								return "Another command was aborted before the current command executed.";
							} /* PosTwo */
							return "An error occurred before the current command executed.";
						}
						// With busy set, the priority is again 0, 1, 4, 6, 7, 2. Example: error
						// 0x40 returns the uncorrectable data sentence for the current command.
						if((pError.mErrorDescription.mErrorField & (int)Position.PosZero) > 0){
							return "The current command timed out.";
						} /* PosZero */
						if((pError.mErrorDescription.mErrorField & (int)Position.PosOne) > 0){
							return "An End of Media error occurred during the execution of the current command.";
						} /* PosOne */
						if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
							return "The device could not find the address specified by the current command.";
						} /* PosFour */
						if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
							return "The device encountered Uncorrectable Data during execution of the current command.";
						} /* PosSix */
						if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
							return "An Interface CRC error occurred during execution of the current command.";
						} /* PosSeven */
						if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
							return "The current command was aborted because it could not be completed or because it was invalid.";
						} /* PosTwo */
						return "An error occurred during execution of the current command.";
					} /* Queued Write Command */
					// The four separate bit tests below together require (feature & 0x0F) == 0.
					// Example: feature 0x10 selects the abort-queue wording, while feature 0x01
					// skips it.
					if(pError.mErrorCommands[4].mContent == 0x63){
						// A feature low nibble of 0 selects the abort-queue wording.
						if((pError.mErrorCommands[4].mFeatureField & (int)Position.PosZero) == 0x00 &&
						   (pError.mErrorCommands[4].mFeatureField & (int)Position.PosOne) == 0x00 &&
						   (pError.mErrorCommands[4].mFeatureField & (int)Position.PosTwo) == 0x00 &&
						   (pError.mErrorCommands[4].mFeatureField & (int)Position.PosThree) == 0x00){
							// A clear busy bit gives the same earlier-command sentences as in the
							// 0x60 and 0x61 blocks.
							if((pError.mErrorDescription.mStatusField & (int)Position.PosSeven) == 0x00){
								if((pError.mErrorDescription.mErrorField & (int)Position.PosZero) > 0){
									return "A command timed out before the current command executed.";
								} /* PosZero */
								if((pError.mErrorDescription.mErrorField & (int)Position.PosOne) > 0){
									return "An End of Media error occurred before the current command executed.";
								} /* PosOne */
								if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
									return "The device could not find a specific address before the current command executed.";
								} /* PosFour */
								if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
									return "The device encountered Uncorrectable Data before the current command executed.";
								} /* PosSix */
								if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
									return "An Interface CRC error occurred before the current command executed.";
								} /* PosSeven */
								if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
									return "Another command was aborted before the current command executed.";
								} /* PosTwo */
								return "An error occurred before the current command executed.";
							} /* Queued Command Abort */
							// With busy set, each sentence names the attempt to abort the queue.
							// The bit priority stays 0, 1, 4, 6, 7, 2.
							if((pError.mErrorDescription.mErrorField & (int)Position.PosZero) > 0){
								return "The current command timed out while trying to abort the Native Command Queue.";
							} /* PosZero */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosOne) > 0){
								return "An End of Media error occurred while trying to abort the Native Command Queue.";
							} /* PosOne */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
								return "The device could not find a specific address while trying to abort the Native Command Queue.";
							} /* PosFour */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
								return "The device encountered Uncorrectable Data while trying to abort the Native Command Queue.";
							} /* PosSix */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
								return "An Interface CRC error occurred while trying to abort the Native Command Queue.";
							} /* PosSeven */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
								return "The current command was aborted, while trying to abort the Native Command Queue, because it could not be completed or because it was invalid.";
							} /* PosTwo */
							// Every path in this nibble-0 section returns, so a 0x63 entry with
							// feature low nibble 0 never reaches the checks below.
							return "An error occurred while trying to abort the Native Command Queue.";
						} /* All Queued Commands */
						// A feature low nibble of exactly 1 selects the deadline-handling wording.
						// Any other nibble falls to the generic subcommand wording below.
						if((pError.mErrorCommands[4].mFeatureField & (int)Position.PosZero) == (int)Position.PosZero &&
						   (pError.mErrorCommands[4].mFeatureField & (int)Position.PosOne) == 0x00 &&
						   (pError.mErrorCommands[4].mFeatureField & (int)Position.PosTwo) == 0x00 &&
						   (pError.mErrorCommands[4].mFeatureField & (int)Position.PosThree) == 0x00){
							// Example: feature 0x01 or 0x11 passes this test. Feature 0x03 fails
							// on bit 1 and goes to the generic subcommand wording.
							if((pError.mErrorDescription.mStatusField & (int)Position.PosSeven) == 0x00){
								if((pError.mErrorDescription.mErrorField & (int)Position.PosZero) > 0){
									return "A command timed out before the current command executed.";
								} /* PosZero */
								if((pError.mErrorDescription.mErrorField & (int)Position.PosOne) > 0){
									return "An End of Media error occurred before the current command executed.";
								} /* PosOne */
								if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
									return "The device could not find a specific address before the current command executed.";
								} /* PosFour */
								if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
									return "The device encountered Uncorrectable Data before the current command executed.";
								} /* PosSix */
								if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
									return "An Interface CRC error occurred before the current command executed.";
								} /* PosSeven */
								if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
									return "Another command was aborted before the current command executed.";
								} /* PosTwo */
								return "An error occurred before the current command executed.";
							} /* Queued Deadline Handling */
							// With busy set, the deadline-handling sentences are returned in the
							// order 0, 1, 4, 6, 7, 2.
							if((pError.mErrorDescription.mErrorField & (int)Position.PosZero) > 0){
								return "The current command timed out while trying to alter the Deadline Handling properties of the Native Command Queue.";
							} /* PosZero */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosOne) > 0){
								return "An End of Media error occurred while trying to alter the Deadline Handling properties of the Native Command Queue.";
							} /* PosOne */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
								return "The device could not find a specified address while trying to alter the Deadline Handling properties of the Native Command Queue.";
							} /* PosFour */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
								return "The device encountered Uncorrectable Data while trying to alter the Deadline Handling properties of the Native Command Queue.";
							} /* PosSix */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
								return "An Interface CRC error occurred while trying to alter the Deadline Handling properties of the Native Command Queue.";
							} /* PosSeven */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
								return "The current command was aborted, while trying to alter the Deadline Handling properties of the Native Command Queue, because it could not be completed or because it was invalid.";
							} /* PosTwo */
							return "An error occurred while trying to alter the Deadline Handling properties of the Native Command Queue.";
						} /* SET DATA DEADLINE HANDLING Queued Feature */

						// In this generic subcommand block, abort (bit 2) is tested before bit 4.
						// The other blocks test bits 7, 6 and 4 first.
						if((pError.mErrorDescription.mStatusField & (int)Position.PosSeven) == 0x00){
							// Example: feature 0x02, status 0x41 and error 0x14 (bits 2 and 4)
							// return "A Command Abort error was encountered before the current
							// command executed.", because bit 2 is checked before bit 4 here.
							if((pError.mErrorDescription.mErrorField & (int)Position.PosZero) > 0){
								return "A Command Timeout error was encountered before the current command executed.";
							} /* PosZero */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosOne) > 0){
								return "An End of Media error was encountered before the current command executed.";
							} /* PosOne */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
								return "A Command Abort error was encountered before the current command executed.";
							} /* PosTwo */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
								return "A ID Not Found error was encountered before the current command executed.";
							} /* PosFour */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
								return "A Uncorrectable Error was encountered before the current command executed.";
							} /* PosSix */
							if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
								return "An Interface CRC error was encountered before the current command executed.";
							} /* PosSeven */
							return "An error was encountered before the current command executed.";
						}
						// With busy set, the order is 0, 1, 2, 4, 6, 7. Every path returns, so any
						// 0x63 entry with status bit 0 set ends somewhere in this block.
						if((pError.mErrorDescription.mErrorField & (int)Position.PosZero) > 0){
							return "The current command timed out while trying to run a subcommand of the Native Command Queue.";
						} /* PosZero */
						if((pError.mErrorDescription.mErrorField & (int)Position.PosOne) > 0){
							return "An End of Media error was encountered while trying to run a subcommand of the Native Command Queue.";
						} /* PosOne */
						if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
							return "The current command was aborted, while trying to run a subcommand of the Native Command Queue, because it could not be completed or because it was invalid.";
						} /* PosTwo */
						if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
							return "A ID Not Found error was encountered while trying to run a subcommand of the Native Command Queue.";
						} /* PosFour */
						if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
							return "A Uncorrectable Error was encountered while trying to run a subcommand of the Native Command Queue.";
						} /* PosSix */
						if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
							return "An Interface CRC error was encountered while trying to run a subcommand of the Native Command Queue.";
						} /* PosSeven */
						// Reached with busy set when none of the tested error bits is set, for
						// example error 0x08 with a feature nibble other than 0 or 1.
						return "An error was encountered while trying to run a subcommand of the Native Command Queue.";
					}
				}

				// For 0xB6 with feature 0x12, 0x13 or 0x14, only abort returns here. Any other set
				// bit falls to the generic checks.
				if((pError.mErrorCommands[4].mContent == 0xB6) && (pError.mErrorCommands[4].mFeatureField == 0x12) ||
				   (pError.mErrorCommands[4].mContent == 0xB6) && (pError.mErrorCommands[4].mFeatureField == 0x13) ||
				   (pError.mErrorCommands[4].mContent == 0xB6) && (pError.mErrorCommands[4].mFeatureField == 0x14)){
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				}
				
				if((pError.mErrorCommands[4].mContent == 0xD1) ||
				   ((pError.mErrorCommands[4].mContent == 0xB1) && (pError.mErrorCommands[4].mFeatureField == 0xC0)) ||
				   ((pError.mErrorCommands[4].mContent == 0xB1) && (pError.mErrorCommands[4].mFeatureField == 0xC1)) ||
				   ((pError.mErrorCommands[4].mContent == 0xB1) && (pError.mErrorCommands[4].mFeatureField == 0xC2)) ||
				   (pError.mErrorCommands[4].mContent == 0x92) || (pError.mErrorCommands[4].mContent == 0xE1) ||
				   (pError.mErrorCommands[4].mContent == 0xA1) || (pError.mErrorCommands[4].mContent == 0xE3) ||
				   (pError.mErrorCommands[4].mContent == 0xE4) || (pError.mErrorCommands[4].mContent == 0xF6) ||
				   (pError.mErrorCommands[4].mContent == 0xF3) || (pError.mErrorCommands[4].mContent == 0xF4) ||
				   (pError.mErrorCommands[4].mContent == 0xF5) || (pError.mErrorCommands[4].mContent == 0xF1) ||
				   (pError.mErrorCommands[4].mContent == 0xF2) || (pError.mErrorCommands[4].mContent == 0xEF) ||
				   (pError.mErrorCommands[4].mContent == 0xC6) || (pError.mErrorCommands[4].mContent == 0xE6) ||
				   ((pError.mErrorCommands[4].mContent == 0xB0) && (pError.mErrorCommands[4].mFeatureField == 0xD9)) ||
				   ((pError.mErrorCommands[4].mContent == 0xB0) && (pError.mErrorCommands[4].mFeatureField == 0xD2)) ||
				   ((pError.mErrorCommands[4].mContent == 0xB0) && (pError.mErrorCommands[4].mFeatureField == 0xD8)) ||
				   ((pError.mErrorCommands[4].mContent == 0xB0) && (pError.mErrorCommands[4].mFeatureField == 0xDA)) ||
				   (pError.mErrorCommands[4].mContent == 0xE2) || (pError.mErrorCommands[4].mContent == 0xE0) ||
				   (pError.mErrorCommands[4].mContent == 0x5C) || (pError.mErrorCommands[4].mContent == 0x5E) ||
				   (pError.mErrorCommands[4].mContent == 0xE8) || (pError.mErrorCommands[4].mContent == 0x45)){
					// Example: command 0xE0 with error 0x84 returns the CRC text. Error 0x40 falls
					// through, and the generic checks return the uncorrectable data text.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
						return tInterfaceCRC;
					} /* PosSeven */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandDesc;
					} /* PosTwo */
				} /* FF ERROR CHECK */		
				
				// && binds tighter than ||, so 0xF8 matches on its own, while 0xF9 matches only
				// with feature 2, 3 or 4. In this block an abort returns the "invalid, no device
				// fault" wording.
				if((pError.mErrorCommands[4].mContent == 0xF8) || (pError.mErrorCommands[4].mContent == 0xF9) && (pError.mErrorCommands[4].mFeatureField == 0x02) ||
				   (pError.mErrorCommands[4].mContent == 0xF9) && (pError.mErrorCommands[4].mFeatureField == 0x03) || (pError.mErrorCommands[4].mContent == 0xF9) && (pError.mErrorCommands[4].mFeatureField == 0x04)){
					// Example: command 0xF8 with error 0x04 returns tAbortCommandInvalid, which
					// says no device fault occurred, instead of the general abort text.
					if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
						return tInterfaceCRC;
					} /* PosSeven */
					if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
						return tAbortCommandInvalid;
					} /* PosTwo */
				}
				
				// Generic fallback for any command not decided above. Priority is bit 7, 6, 4, 2,
				// then 0. Example: 0x50 returns the uncorrectable data text.
				if((pError.mErrorDescription.mErrorField & (int)Position.PosSeven) > 0){
					return tInterfaceCRC;
				} /* PosSeven */
				if((pError.mErrorDescription.mErrorField & (int)Position.PosSix) > 0){
					return tUncorrectableError;
				} /* PosSix */
				if((pError.mErrorDescription.mErrorField & (int)Position.PosFour) > 0){
					return tDevNotFound;
				} /* PosFour */				
				if((pError.mErrorDescription.mErrorField & (int)Position.PosTwo) > 0){
					return tAbortCommandDesc;
				} /* PosTwo */
				
				// The bit 0 fallback uses its own literal, which combines a timeout and a media
				// error, because the generic path does not know the opcode.
				if((pError.mErrorDescription.mErrorField & (int)Position.PosZero) > 0){
					return "The Command Timed Out, or there was an error with the device's Media.";
				} /* PosZero */
				// Status bit 0 was set, but none of bits 0, 2, 4, 6 or 7 is set in the error byte.
				return "Unknown";
			} /* Possible error */
			
			// Status bit 0 is clear, so there is no error bit to interpret.
			return "Unknown";
		}

		/// <summary>
		/// The 19 vendor-specific extended error bytes, in hex, split over the three Extended
		/// Information columns (7, 6 and 6 bytes).
		/// </summary>
		public static string[] GetExtendedError(byte[] pExtended){
			// The three columns start as empty strings, so += always has a base. A column with no
			// bytes stays "".
			string[] tReturner = new string[] { "", "", "" };
			// The loop runs over whatever length the array has, not a fixed 19. An empty array
			// returns three empty strings, and a null array throws when .Length is read.
			for (int i = 0; i < pExtended.Length; i++) {
				// Indices 0 to 6 go to column 0, 7 to 12 to column 1, and 13 upward to column 2.
				// Example: 19 bytes split 7, 6 and 6, while a 25-byte array puts 12 bytes in
				// column 2.
				int tColumn = i < 7 ? 0 : (i < 13 ? 1 : 2);
				// Each byte becomes its own line with two uppercase hex digits. Example: byte 10
				// becomes "0x0A\n" and byte 171 becomes "0xAB\n".
				tReturner[tColumn] += "0x" + pExtended[i].ToString("X2") + "\n";
			}
			// The array holds exactly three strings, in column order, each ending with a newline
			// unless it is empty.
			return tReturner;
		}
	}
}
