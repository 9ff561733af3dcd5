using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;

namespace ns_dotPicker
{
    public partial class MainWnd : Form
    {       
        /// <summary>
        /// Returns true when today's date is earlier than the check file's last-write date. A later
        /// date rewrites the file, which moves its stamp forward. Any I/O error gives false.
        /// </summary>
        private bool isDateBack()
        {
            string filepath = @"C:\WINDOWS\ocr.cfg";
            try
            {
                if (!System.IO.File.Exists(filepath))
                {
                    createChkFile();
                }
                else
                {
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(filepath);
                    DateTime dt = DateTime.Now;
                    dt = dt.Date;
                    if (dt.CompareTo(fileInfo.LastWriteTime.Date) < 0)
                    {
                        return true;
                    }
                    else
                    {
                        dt = DateTime.Now;
                        dt = dt.Date;
                        if (dt.CompareTo(fileInfo.LastWriteTime.Date) > 0)
                        {
                            createChkFile();
                        }
                    }
                }
            }
            catch { }
            return false;
        }
       
        /// <summary>
        /// The key is the second line of the key file, and the first line is skipped. A missing or
        /// short file, or any exception, leaves isRegistered false.
        /// </summary>
        private void chkRegistration(ref bool isRegistered, ref bool isDemoVersionMode)
        {
            string key1;
            string key2 = "";
            isRegistered = false;
            try
            {
                System.IO.StreamReader streamReader = System.IO.File.OpenText(this.programDirectory + "\\dotPicker_Key\\dotPicker_Key.txt");
                key1 = streamReader.ReadLine();
                key1 = streamReader.ReadLine();
                streamReader.Close();
                if (this.getAuthKey("", ref key2))
                {
                    if (key1.Equals(key2))
                    {
                        isRegistered = true;
                    }
                }
            }
            catch { }
        }

        private void chkLicence(bool isAdmPassword, ref bool isDemoVersionMode, ref bool isOutOfLicence, ref bool isRegistered)
        {
            bool lifeTimeLicence = true;
            if (lifeTimeLicence)
            {
              
                isOutOfLicence = false;
                isRegistered = true;
                return;
            }
            int currentMonth = Convert.ToInt32(DateTime.Now.Month);
            int currentYear = Convert.ToInt32(DateTime.Now.Year);
            
            if (isAdmPassword)
            {
                isDemoVersionMode = false;
                isOutOfLicence = false;
                isRegistered = true;
                return;
            }
            bool chk_isRegistered = false;
            chkRegistration(ref isRegistered, ref chk_isRegistered);
            if (isDemoVersionMode)
            {
                isOutOfLicence = false;
                return;
            }
            // From here on, the licence counts as valid only when the year equals globLic_Year and
            // the current month falls in the globLic_Period + 1 months starting at globLic_a +
            // globLic_b.
            isOutOfLicence = true;
            if (!isDateBack())
            {
                if (currentYear == globLic_Year)
                {
                    for (int i = 0; i <= globLic_Period; i++)
                    {
                        if (currentMonth == (globLic_a + globLic_b + i))
                        {
                            isOutOfLicence = false;
                            break;
                        }
                    }
                }
            }
            if (isOutOfLicence)
            {
                isDemoVersionMode = true;
                return;
            }
        }

        #region Identity fragments

        /// <summary>
        /// Normalises a diagonal to one span running from its first to its last permanent point.
        /// Which letters count as permanent depends on rgbPointsAsPermanent: 1 means R and G, 2
        /// means R and B, 3 means R, G and B, and any other value means R only.
        /// </summary>
        private string setOneFragment(string diagonal, int rgbPointsAsPermanent)
        {
            StringBuilder sb = new StringBuilder(diagonal);

            // Existing W cells are turned into Y first, so gaps between permanent points become
            // fillable cells. Only the cells outside the outer permanent points end up white.
            for (int i = 0; i < sb.Length; i++)
            {
                if (sb[i].Equals('W'))
                {
                    sb[i] = 'Y';
                }
            }
            // This loop whitens every cell before the first permanent point. If the diagonal has
            // no permanent point at all, the whole diagonal turns white.
            for (int i = 0; i < sb.Length; i++)
            {
                if (rgbPointsAsPermanent == 1)
                {
                    if (sb[i].Equals('R') || sb[i].Equals('G'))
                    {
                        break;
                    }
                }
                else if (rgbPointsAsPermanent == 2)
                {
                    if (sb[i].Equals('R') || sb[i].Equals('B'))
                    {
                        break;
                    }
                }
                else if (rgbPointsAsPermanent == 3)
                {
                    if (sb[i].Equals('R') || sb[i].Equals('G') || sb[i].Equals('B'))
                    {
                        break;
                    }
                }
                else
                {
                    if (sb[i].Equals('R'))
                    {
                        break;
                    }
                }
                sb[i] = 'W';
            }
            // This loop whitens every cell after the last permanent point. With R-only mode,
            // "YRYWYRY" becomes "YRYYYRY" and then "WRYYYRW".
            for (int i = (sb.Length - 1); i >= 0; i--)
            {
                if (rgbPointsAsPermanent == 1)
                {
                    if (sb[i].Equals('R') || sb[i].Equals('G'))
                    {
                        break;
                    }
                }
                else if (rgbPointsAsPermanent == 2)
                {
                    if (sb[i].Equals('R') || sb[i].Equals('B'))
                    {
                        break;
                    }
                }
                else if (rgbPointsAsPermanent == 3)
                {
                    if (sb[i].Equals('R') || sb[i].Equals('G') || sb[i].Equals('B'))
                    {
                        break;
                    }
                }
                else
                {
                    if (sb[i].Equals('R'))
                    {
                        break;
                    }
                }
                sb[i] = 'W';
            }
            return sb.ToString();
        }

        /// <summary>
        /// Whitens each run of Y cells that is longer than currentWindowSize -
        /// currentIdentityThreshold. Such a run is too long a gap to lie inside one identity
        /// fragment. For example, with window 10 and threshold 7, a run of 4 or more Y cells
        /// becomes W, while a run of 3 stays.
        /// </summary>
        private string splitDiagonal(string diagonal, int currentWindowSize, int currentIdentityThreshold)
        {
            StringBuilder sb = new StringBuilder(diagonal);
            // A diagonal of length L holds fewer than L runs, so L slots are always enough.
            int[] beginPos = new int[diagonal.Length];

            int actualPos = (-1); 
            // The scan starts at 1 so that sb[i - 1] stays in range. A Y run that begins at index
            // 0 is never recorded.
            for (int i = 1; i < sb.Length; i++)
            {
                if (sb[i].Equals('Y'))
                {
                    if (!sb[i - 1].Equals('Y'))
                    {
                        beginPos[++actualPos] = i;
                    }
                }
            }

            int cnt;
            for (int j = 0; j <= actualPos; j++)
            {
                cnt = 0;
                // A run that reaches the end of the diagonal never meets a non-Y cell, so it is
                // left unchanged.
                for (int i = beginPos[j]; i < sb.Length; i++)
                {
                    if (sb[i].Equals('Y'))
                    {
                        cnt++;
                    }
                    else
                    {
                        if (cnt <= (currentWindowSize - currentIdentityThreshold))
                        {
                            break;
                        }
                        else
                        {
                            for (int k = beginPos[j]; k < sb.Length; k++)
                            {
                                if (!sb[k].Equals('Y'))
                                {
                                    break;
                                }
                                sb[k] = 'W';
                            }
                            break;
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Collects fragments that start at a permanent point and extend over permanent and Y
        /// cells. A fragment stops before the first W, or before any colour that is not permanent
        /// in the current mode. It returns the fragment count. beginPositions and endPositions must
        /// each hold at least diagonal.Length entries.
        /// </summary>
        private int getDiagonalIdentityFragments(string diagonal, string sequenceX, string sequenceY, 
                                                string[] identityFragmentsAminoAcidLetters, string[] identityFragmentsColors, 
                                                int[] beginPositions, int[] endPositions, int rgbPointsAsPermanent)
        {
            int cnt;
            int current = (-1);
            int identityFragmentsCount = 0;
            bool findStarted, findStopped;
            string frgAminoLetters;
            string frgColors = "";
            do
            {
                findStopped = false;
                // Each search resumes after the cell that ended the previous fragment, so
                // fragments never overlap.
                cnt = current + 1;
                for (; cnt < diagonal.Length; cnt++)
                {
                    if (rgbPointsAsPermanent == 1)
                    {
                        if (!diagonal[cnt].Equals('R') && !diagonal[cnt].Equals('G'))
                        {
                            continue;
                        }
                    }
                    else if (rgbPointsAsPermanent == 2)
                    {
                        if (!diagonal[cnt].Equals('R') && !diagonal[cnt].Equals('B'))
                        {
                            continue;
                        }
                    }
                    else if (rgbPointsAsPermanent == 3)
                    {
                        if (!diagonal[cnt].Equals('R') && !diagonal[cnt].Equals('G') && !diagonal[cnt].Equals('B'))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (!diagonal[cnt].Equals('R'))
                            continue;
                    }
                    // A fragment can only begin on a permanent point, never on a Y. It may still
                    // end on trailing Y cells.
                    findStopped = true;
                    beginPositions[identityFragmentsCount] = cnt;
                    break;
                }
                if (!findStopped)
                {
                    break;
                }
                findStopped = false;
                // current starts one past the first point, so a fragment that is a single point
                // gets end == begin.
                current = cnt + 1;
                for (; current < diagonal.Length; current++)
                {
                    if (rgbPointsAsPermanent == 1)
                    {
                        if (diagonal[current].Equals('R'))
                            continue;
                        if (diagonal[current].Equals('G'))
                            continue;
                        if (diagonal[current].Equals('Y'))
                            continue;
                        findStopped = true;
                        endPositions[identityFragmentsCount++] = (current - 1);
                        break;
                    }
                    else if (rgbPointsAsPermanent == 2)
                    {
                        if (diagonal[current].Equals('R'))
                            continue;
                        if (diagonal[current].Equals('B'))
                            continue;
                        if (diagonal[current].Equals('Y'))
                            continue;
                        findStopped = true;
                        endPositions[identityFragmentsCount++] = (current - 1);
                        break;
                    }
                    else if (rgbPointsAsPermanent == 3)
                    {
                        if (diagonal[current].Equals('R'))
                            continue;
                        if (diagonal[current].Equals('G'))
                            continue;
                        if (diagonal[current].Equals('B'))
                            continue;
                        if (diagonal[current].Equals('Y'))
                            continue;
                        findStopped = true;
                        endPositions[identityFragmentsCount++] = (current - 1);
                        break;
                    }
                    else
                    {
                        if (diagonal[current].Equals('R'))
                            continue;
                        if (diagonal[current].Equals('Y'))
                            continue;
                        findStopped = true;
                        endPositions[identityFragmentsCount++] = (current - 1);
                        break;
                    }
                }
                if (!findStopped)
                {
                    // The last fragment ran to the end of the diagonal. findStopped stays false,
                    // which also ends the outer loop.
                    endPositions[identityFragmentsCount++] = (diagonal.Length - 1);
                }
            } while (findStopped);

            // Passing null for sequenceX fills only the position arrays. The cleaning code relies
            // on this and passes null for the string arrays.
            if (sequenceX != null)
            {
                for (int identityFragmentsIndex = 0; identityFragmentsIndex < identityFragmentsCount; identityFragmentsIndex++)
                {
                    frgAminoLetters = "";
                    frgColors = "";
                    for (int cnt1 = beginPositions[identityFragmentsIndex];
                        cnt1 <= endPositions[identityFragmentsIndex]; cnt1++)
                    {
                        // Only R cells show the amino-acid letter. Every other cell in the
                        // fragment is written as '-', while its colour is kept in frgColors.
                        if (diagonal[cnt1].Equals('R'))
                        {
                            frgAminoLetters = frgAminoLetters + sequenceX[cnt1];
                        }
                        else
                        {
                            frgAminoLetters = frgAminoLetters + "-";
                        }
                        frgColors = frgColors + diagonal[cnt1];
                    }
                    identityFragmentsAminoAcidLetters[identityFragmentsIndex] = frgAminoLetters;
                    identityFragmentsColors[identityFragmentsIndex] = frgColors;
                }
            }
            return (identityFragmentsCount);
        }
        #endregion

        #region Cleaning noises
        /// <summary>
        /// Whitens fragments that are too short, and, unless onlyRemoveShortFragments is set,
        /// fragments whose compute_Pan value exceeds significanceProbabilityThreshold. A position
        /// of -1 marks a fragment that later passes skip.
        /// </summary>
        private string cleanDiagonalFromNoicesIdentityFragments(string diagonal, bool upper, int diagonalBeginIndex, 
            int rgbPointsAsPermanent, bool onlyRemoveShortFragments)
        {
            StringBuilder sb = new StringBuilder(diagonal);
            int[] beginPositions = new int[diagonal.Length];
            int[] endPositions = new int[diagonal.Length];


            int lngth;
            int n;
            int pointsR, pointsB, pointsY, pointsG;
            bool isRedPoint, isRedYellowPoint;

            int identityFragmentsCount = getDiagonalIdentityFragments(diagonal, null, null, null, null, beginPositions, endPositions, rgbPointsAsPermanent);
            if (identityFragmentsCount <= 0)
            {
                return sb.ToString();
            }

            // short diagonal identity fragments remove

            for (int identityFragmentsIndex = 0; identityFragmentsIndex < identityFragmentsCount; identityFragmentsIndex++)
            {
                // end - begin is the length minus one. With shortFragmentLength 3, a fragment of
                // exactly 3 cells (2 - 0 = 2) is still removed, and one of 4 cells is kept.
                if ((endPositions[identityFragmentsIndex] - beginPositions[identityFragmentsIndex]) < shortFragmentLength)
                {
                    for (int cnt = beginPositions[identityFragmentsIndex]; cnt <= endPositions[identityFragmentsIndex]; cnt++)
                    {
                        sb[cnt] = 'W';
                    }
                    beginPositions[identityFragmentsIndex] = (-1);
                    endPositions[identityFragmentsIndex] = (-1);
                }
                else if(!onlyRemoveShortFragments)
                {
                    isRedYellowPoint = true;
                    for (int cnt = beginPositions[identityFragmentsIndex];
                                cnt <= endPositions[identityFragmentsIndex]; cnt++)
                    {
                        if (sb[cnt].Equals('Y'))
                        {
                            isRedYellowPoint = true;
                            break;
                        }
                    }
                    if (!isRedYellowPoint)
                    {
                        beginPositions[identityFragmentsIndex] = (-1);
                        endPositions[identityFragmentsIndex] = (-1);
                    }
                }
            }


            // spoted diagonal identity fragments remove
            if (!onlyRemoveShortFragments)
            {
                for (int fragment = 0; fragment < identityFragmentsCount; fragment++)
                {
                    if (beginPositions[fragment] != (-1))
                    {
                        pointsR = pointsG = pointsB = pointsY = 0;
                        for (int cnt = beginPositions[fragment]; cnt <= endPositions[fragment]; cnt++)
                        {
                            if (sb[cnt].Equals('R'))
                            {
                                pointsR++;
                            }
                            else if (sb[cnt].Equals('G'))
                            {
                                pointsG++;
                            }
                            else if (sb[cnt].Equals('B'))
                            {
                                pointsB++;
                            }
                            else if (sb[cnt].Equals('Y'))
                            {
                                pointsY++;
                            }
                        }

                        // lngth counts only R, G, B and Y cells, and n counts only the permanent
                        // ones. Both are passed to compute_Pan along with xValue.
                        lngth = pointsR + pointsG + pointsB + pointsY;

                        if (rgbPointsAsPermanent == 1)
                        {
                            n = pointsR + pointsG;
                        }
                        else if (rgbPointsAsPermanent == 2)
                        {
                            n = pointsR + pointsB;
                        }
                        else if (rgbPointsAsPermanent == 3)
                        {
                            n = pointsR + pointsG + pointsB;
                        }
                        else
                        {
                            n = pointsR;
                        }

                        isRedPoint = false;

                        // A fragment that has fewer coloured cells than shortFragmentLength is
                        // removed without computing a probability.
                        if (lngth < shortFragmentLength)
                        {
                            isRedPoint = true;
                        }
                        else
                        {
                            double probability = shAnalyser.compute_Pan(xValue, lngth, n);
                            // A higher probability means the fragment is more likely to have
                            // arisen by chance, so it is treated as noise and whitened.
                            if (probability > significanceProbabilityThreshold)
                            {
                                isRedPoint = true;
                            }
                        }

                        if (isRedPoint)
                        {
                            for (int cnt = beginPositions[fragment]; cnt <= endPositions[fragment]; cnt++)
                            {
                                sb[cnt] = 'W';
                            }
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Every diagonal is read from the unmodified dotBitmap and written to the clone. Edits to
        /// one diagonal therefore never affect how another diagonal is read.
        /// </summary>
        private Bitmap cleanNoicesIdentityFragments(Bitmap dotBitmap, string sequenceX, string sequenceY, 
            int rgbPointsAsPermanent, bool onlyRemoveShortFragments)
        {
            Bitmap ret = null;
            string diagonal, diagonalAfterCleaning;
            string[] sequenceSpace = { "", "" };

            ret = (Bitmap)dotBitmap.Clone();

           // Diagonals indexed by x start at column x along the top edge. x = 0 is the main
           // diagonal.
           for (int x = 0; x < ret.Width; x++)
            {
                doScreenRefresh();
                // When isExit is set, the loop stops early and the partly cleaned clone is still
                // returned and displayed.
                if (isExit)
                {
                    break;
                }
                diagonal = getDiagonal(dotBitmap, sequenceX, sequenceY, true, x, ref sequenceSpace);
                if (isEmptyDiagonal(diagonal, rgbPointsAsPermanent))
                {
                    continue;
                }
                diagonalAfterCleaning = cleanDiagonalFromNoicesIdentityFragments(diagonal, true, x, rgbPointsAsPermanent, onlyRemoveShortFragments);
                // setDiagonal is called only when something changed, which skips redrawing
                // unchanged diagonals.
                if (!diagonalAfterCleaning.Equals(diagonal))
                {
                    setDiagonal(ret, true, x, diagonalAfterCleaning);
                }
            }
            // y starts at 1 because the main diagonal was already handled as x = 0 in the previous
            // loop.
            for (int y = 1; y < dotBitmap.Height; y++)
            {
                doScreenRefresh();
                if (isExit)
                {
                    break;
                }
                diagonal = getDiagonal(dotBitmap, sequenceX, sequenceY, false, y, ref sequenceSpace);
                if (isEmptyDiagonal(diagonal, rgbPointsAsPermanent))
                {
                    continue;
                }
                diagonalAfterCleaning = cleanDiagonalFromNoicesIdentityFragments(diagonal, false, y, rgbPointsAsPermanent, onlyRemoveShortFragments); 
                if (!diagonalAfterCleaning.Equals(diagonal))
                {
                    setDiagonal(ret, false, y, diagonalAfterCleaning);
                }
            }
            pictureBox2.Image = ret;
            return ret;
        }
    
        #endregion

        #region Isolate only identity fragments (only matrix)

        /// <summary>
        /// For each non-empty diagonal, it trims the diagonal to its outer permanent points, then
        /// whitens overly long Y gaps. The result is saved when dimension is 2, or when dimension
        /// is above 2 and cleaned-matrix output is checked.
        /// </summary>
        private Bitmap getIdentityFragmentsMatrix(Bitmap dotBitmap, 
                        string sequenceX, string sequenceY, int currentWindowSize, int currentIdentityThreshold, 
                        string outFileName, int dimension, int rgbPointsAsPermanent)
        {
            Bitmap ret = null;
            string diagonal, diagonalAfterSplit;
            string[] sequenceSpace = { "", "" };

            ret = (Bitmap)dotBitmap.Clone();
            
            for (int x = 0; x < ret.Width; x++)
            {
                diagonal = getDiagonal(dotBitmap, sequenceX, sequenceY, true, x, ref sequenceSpace);
                if (isEmptyDiagonal(diagonal, rgbPointsAsPermanent))
                {
                    continue;
                }
                
                diagonalAfterSplit = setOneFragment(diagonal, rgbPointsAsPermanent);
                diagonalAfterSplit = splitDiagonal(diagonalAfterSplit, currentWindowSize, currentIdentityThreshold);
                if (!diagonalAfterSplit.Equals(diagonal))
                {
                    setDiagonal(ret, true, x, diagonalAfterSplit);
                }
            }

            // y starts at 1 so the main diagonal, done as x = 0, is not processed twice.
            for (int y = 1; y < ret.Height; y++)
            {
                diagonal = getDiagonal(dotBitmap, sequenceX, sequenceY, false, y, ref sequenceSpace);
                if (isEmptyDiagonal(diagonal, rgbPointsAsPermanent))
                {
                    continue;
                }
                
                diagonalAfterSplit = setOneFragment(diagonal, rgbPointsAsPermanent);
                diagonalAfterSplit = splitDiagonal(diagonalAfterSplit, currentWindowSize, currentIdentityThreshold);
                if (!diagonalAfterSplit.Equals(diagonal))
                {
                    setDiagonal(ret, false, y, diagonalAfterSplit);
                }
            }
            pictureBox2.Image = ret;

            if ((dimension == 2) || ((dimension >2) && cleanedmatricesToolStripMenuItem.Checked))
            {
                // A failed save only warns, and only when showAllWarnings is on. The cleaned
                // bitmap is still returned.
                try
                {
                    pictureBox2.Image.Save(outFileName);
                }
                catch (Exception ex)
                {
                    if (this.showAllWarnings)
                    {
                        MessageBox.Show(this, "Warning description #4:" + this.getError(ex), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            return ret;
        }
   
        #endregion
       
        #region Clean only noices (only matrix)

        private Bitmap cleanNoices(Bitmap dotBitmap, string sequenceX, string sequenceY, string outFileName, int dimension,
            int rgbPointsAsPermanent, bool onlyRemoveShortFragments)
        {
            Bitmap ret = null;
            string[] sequenceSpace = { "", "" };

            ret = (Bitmap)dotBitmap.Clone();

            // The noise cleaning clones its input again, so the clone made above is never
            // modified.
            ret = cleanNoicesIdentityFragments(ret, sequenceX, sequenceY, rgbPointsAsPermanent, onlyRemoveShortFragments);

            if ((dimension == 2) || ((dimension > 2) && cleanedmatricesToolStripMenuItem.Checked))
            {
                try
                {
                    ret.Save(outFileName);
                }
                catch (Exception ex)
                {
                    if (this.showAllWarnings)
                    {
                        MessageBox.Show(this, "Warning description #5:" + this.getError(ex), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            return ret;
        }

        #endregion

        #region Semi-homology

        /// <summary>
        /// Returns the colour name for one pair of letters. "red" means identical, "green" means a
        /// closer relation, "blue" means a weaker relation, and "yellow" means no relation.
        /// Separators always give yellow.
        /// </summary>
        public string chkTwoAminoAcidsSemihomological_Physicochemical_Similarity(char letter1, char letter2, bool geneticAminoAcidSimilarity, int sequenceVariabilityDegree)
        {
            string ret = "yellow";

            char acgt1 = 'x';
            char acgt2 = 'x';
            int index1, index2;
            string c2, c1;
            StringBuilder sb;

            bool isFoundLetter1 = false;
            bool isFoundLetter2 = false;
            bool isKodonCrossed = false;

            if (this.isSeparator(letter1) || this.isSeparator(letter2))
            {
                return ("yellow");
            }

            // '_' in the first sequence is matched according to sequenceVariabilityDegree. At 1 it
            // matches only '_'. At 2 it also matches R, L and S. At 3 it matches anything except
            // '-'. At 0 or below it never matches.
            if (letter1.Equals('_'))
            {
                if (sequenceVariabilityDegree > 0)
                {
                    if (sequenceVariabilityDegree == 1)
                    {
                        if (letter2.Equals('_'))
                        {
                            ret = "red";
                        }
                        else
                        {
                            ret = "yellow";
                        }
                    }
                    if (sequenceVariabilityDegree == 2)
                    {
                        if (letter2.Equals('_') || letter2.Equals('R') || letter2.Equals('L') || letter2.Equals('S'))
                        {
                            ret = "red";
                        }
                        else
                        {
                            ret = "yellow";
                        }
                    }
                    if (sequenceVariabilityDegree == 3)
                    {
                        if (!letter2.Equals('-'))
                        {
                            ret = "red";
                        }
                        else
                        {
                            ret = "yellow";
                        }
                    }
                  
                }
                else
                {
                    ret = "yellow";
                }
                return ret;
            }


            // Identical letters are red. The exception is physico-chemical mode in a
            // two-dimensional run with redIfInTheSamePhysicoChemicalGroup set. There a letter
            // outside selectedSimilarAminoAcids gives green instead.
            if (letter1.Equals(letter2))
            {
                if (!geneticAminoAcidSimilarity && (this.currentDimension == 2))
                {
                    if (!this.redIfInTheSamePhysicoChemicalGroup)
                    {
                        ret = "red";
                    }
                    else
                    {
                        string c;
                        c = "" + letter1;
                        if (this.selectedSimilarAminoAcids.Contains(c))
                        {
                            ret = "red";
                        }
                        else
                        {
                            ret = "green";
                        }
                    }
                }
                else
                {
                    ret = "red";
                }
                return ret;
            }

            if (!geneticAminoAcidSimilarity)
            {
                string c1e, c2e;
                c1e = "" + letter1;
                c2e = "" + letter2;
                // In physico-chemical mode, two different letters are blue only when both are in
                // selectedSimilarAminoAcids.
                if (this.selectedSimilarAminoAcids.Contains(c1e) && this.selectedSimilarAminoAcids.Contains(c2e))
                {
                    ret = "blue";
                }
                else
                {
                    ret = "yellow";
                }
            }
            else
            {
                try
                {
                    for (index1 = 0; index1 < MainWnd.tableAminoAcids.Length; index1++)
                    {
                        if (MainWnd.tableAminoAcids[index1].Equals(letter1))
                        {
                            isFoundLetter1 = true;
                            break;
                        }
                    }

                    for (index2 = 0; index2 < MainWnd.tableAminoAcids.Length; index2++)
                    {
                        if (MainWnd.tableAminoAcids[index2].Equals(letter2))
                        {
                            isFoundLetter2 = true;
                            break;
                        }
                    }
                }
                catch
                {
                    return ("yellow");
                }

                // A letter missing from tableAminoAcids gives yellow before codonTable is indexed.
                if (!isFoundLetter1 || !isFoundLetter2)
                {
                    return ("yellow");
                }

                // Each amino acid has up to 6 codons, and an empty string ends its list. The
                // search stops at the first pair of codons that differ in exactly one base.
                for (int kodon1Index = 0; kodon1Index < 6; kodon1Index++)
                {
                    c1 = MainWnd.codonTable[index1, kodon1Index];

                    if (c1.Equals(""))
                    {
                        break;
                    }

                    for (int kodon2Index = 0; kodon2Index < 6; kodon2Index++)
                    {
                        c2 = MainWnd.codonTable[index2, kodon2Index];

                        if (c2.Equals(""))
                        {
                            break;
                        }

                        for (int pos = 0; pos < 3; pos++)
                        {
                            sb = new StringBuilder(c1);
                            acgt1 = sb[pos];

                            // Each base at pos is replaced in turn by the 4 entries of tableACGT.
                            // The two letters differ, so their codons differ, and a match means
                            // exactly one base changed from acgt1 to acgt2.
                            for (int acg = 0; acg < 4; acg++)
                            {
                                sb[pos] = tableACGT[acg];
                                if (sb.ToString().Equals(c2))
                                {
                                    acgt2 = tableACGT[acg];
                                    isKodonCrossed = true;
                                    break;
                                }
                            }
                            if (isKodonCrossed)
                            {
                                break;
                            }
                        }
                        if (isKodonCrossed)
                        {
                            break;
                        }
                    }
                    if (isKodonCrossed)
                    {
                        break;
                    }
                }
                if (isKodonCrossed)
                {
                    ret = "blue";

                    // A change A<->G or C<->T gives green. Any other single-base change gives
                    // blue, and no single-base link gives yellow.
                    if (acgt1.Equals('A') && acgt2.Equals('G'))
                    {
                        ret = "green";
                    }
                    else if (acgt1.Equals('G') && acgt2.Equals('A'))
                    {
                        ret = "green";
                    }
                    else if (acgt1.Equals('T') && acgt2.Equals('C'))
                    {
                        ret = "green";
                    }
                    else if (acgt1.Equals('C') && acgt2.Equals('T'))
                    {
                        ret = "green";
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Maps a colour name to its one-letter cell code. Any unknown name gives 'X', which no
        /// diagonal scan treats as a point.
        /// </summary>
        private char colorName2Letter(string colorName)
        {
            char ret;
            if (colorName.Equals("red"))
            {
                ret = 'R';
            }
            else if (colorName.Equals("green"))
            {
                ret = 'G';
            }
            else if (colorName.Equals("blue"))
            {
                ret = 'B';
            }
            else if (colorName.Equals("yellow"))
            {
                ret = 'Y';
            }
            else
            {
                ret = 'X';
            }
            return ret;
        } 
        
        /// <summary>
        /// Only Y cells are recoloured. sequenceSpace must hold the two letter strings aligned to
        /// this diagonal, as filled in by getDiagonal.
        /// </summary>
        private string semihomologyDiagonal(string diagonal, string[] sequenceSpace)
        {
            StringBuilder sb = new StringBuilder(diagonal);

            for (int i = 0; i < sb.Length; i++)
            {
                if (sb[i].Equals('Y'))
                {
                    string color = chkTwoAminoAcidsSemihomological_Physicochemical_Similarity(sequenceSpace[0][i], sequenceSpace[1][i], this.geneticAminoAcidSimilarity, this.sequenceVariabilityDegree);
                    sb[i] = colorName2Letter(color);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// A diagonal counts as empty when it has no permanent point for the given mode. Y, W and
        /// the non-permanent colours do not count.
        /// </summary>
        private bool isEmptyDiagonal(string diagonal, int rgbPointsAsPermanent)
        {
            bool isEmptyDiagonal = true;

            for (int i = 0; i < diagonal.Length; i++)
            {
                if (rgbPointsAsPermanent == 1)
                {
                    if (!diagonal[i].Equals('R') && !diagonal[i].Equals('G'))
                    {
                        continue;
                    }
                }
                else if (rgbPointsAsPermanent == 2)
                {
                    if (!diagonal[i].Equals('R') && !diagonal[i].Equals('B'))
                    {
                        continue;
                    }
                }
                else if (rgbPointsAsPermanent == 3)
                {
                    if (!diagonal[i].Equals('R') && !diagonal[i].Equals('G') && !diagonal[i].Equals('B'))
                    {
                        continue;
                    }
                }
                else
                {
                    if (!diagonal[i].Equals('R'))
                        continue;
                }
                isEmptyDiagonal = false;
                break;
            }
            return (isEmptyDiagonal);
        }

        private Bitmap semihomology(Bitmap dotBitmap, string sequenceX, string sequenceY, string outFileName, int dimension)
        {
            Bitmap ret = null;
            string diagonal, diagonalAfterSemihomology;
            string[] sequenceSpace = { "", "" };

            ret = (Bitmap)dotBitmap.Clone();

            for (int x = 0; x < dotBitmap.Width; x++)
            {
                diagonal = getDiagonal(dotBitmap, sequenceX, sequenceY, true, x, ref sequenceSpace);
                // The emptiness test uses the field rgbPointsAsPermanent, since this method takes
                // no mode parameter.
                if (isEmptyDiagonal(diagonal, this.rgbPointsAsPermanent))
                {
                    continue;
                }
                diagonalAfterSemihomology = semihomologyDiagonal(diagonal, sequenceSpace);
                if (!diagonalAfterSemihomology.Equals(diagonal))
                {
                    setDiagonal(ret, true, x, diagonalAfterSemihomology);
                }
            }

            for (int y = 1; y < dotBitmap.Height; y++)
            {
                diagonal = getDiagonal(dotBitmap, sequenceX, sequenceY, false, y, ref sequenceSpace);
                if (isEmptyDiagonal(diagonal, this.rgbPointsAsPermanent))
                {
                    continue;
                }
                diagonalAfterSemihomology = semihomologyDiagonal(diagonal, sequenceSpace);
                if (!diagonalAfterSemihomology.Equals(diagonal))
                {
                    setDiagonal(ret, false, y, diagonalAfterSemihomology);
                }
            }

            try
            {
                // The old file is deleted first and then overwritten. If that fails, saving is
                // retried without the delete. If both attempts fail, the in-memory bitmap is shown
                // instead.
                System.IO.File.Delete(outFileName);
                ret.Save(outFileName);
                // The picture box shows the image read back from the saved file, so what is
                // displayed matches what was written.
                using (System.IO.FileStream fs = new System.IO.FileStream(outFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    System.Drawing.Image image = new Bitmap(fs);
                    pictureBox2.Image = image;
                }
            }
            catch
            {
                try
                {
                    ret.Save(outFileName);
                    using (System.IO.FileStream fs = new System.IO.FileStream(outFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        System.Drawing.Image image = new Bitmap(fs);
                        pictureBox2.Image = image;
                    }
                }
                catch (Exception ex)
                {
                    pictureBox2.Image = ret;
                    if (showAllWarnings)
                    {
                        MessageBox.Show(this, "Warning description #6:" + this.getError(ex), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
                return ret;
        }
       
        #endregion

        #region Analyse Diag stat

        /// <summary>
        /// Counts the cells from the first to the last permanent point inclusive. For example,
        /// "WRYBRW" in mode 2 gives n = 4, pointsR = 2, pointsB = 1, pointsY = 1, points = 3. If
        /// there are no permanent points, cnt1 passes cnt2, and every count stays 0.
        /// </summary>
        private void getDiagonalParameters(string diagonal, ref int n, ref int points, ref int pointsR, ref int pointsW,
              ref int pointsY, ref int pointsG, ref int pointsB, int rgbPointsAsPermanent)
        {
            n = 0;
            points = 0;
            pointsR = 0;
            pointsW = 0;
            pointsR = 0;
            pointsY = 0;
            pointsG = 0;
            pointsB = 0;


            int cnt1 = 0;
            int cnt2;

            for (; cnt1 < diagonal.Length; cnt1++)
            {
                if (rgbPointsAsPermanent == 1)
                {
                    if (diagonal[cnt1].Equals('R'))
                        break;
                    if (diagonal[cnt1].Equals('G'))
                        break;
                }
                else if (rgbPointsAsPermanent == 2)
                {
                    if (diagonal[cnt1].Equals('R'))
                        break;
                    if (diagonal[cnt1].Equals('B'))
                        break;
                }
                else if (rgbPointsAsPermanent == 3)
                {
                    if (diagonal[cnt1].Equals('R'))
                        break;
                    if (diagonal[cnt1].Equals('G'))
                        break;
                    if (diagonal[cnt1].Equals('B'))
                        break;
                }
                else
                {
                    if (diagonal[cnt1].Equals('R'))
                        break;
                }
            }

            cnt2 = diagonal.Length - 1;

            for (; cnt2 >= 0; cnt2--)
            {
                if (rgbPointsAsPermanent == 1)
                {
                    if (diagonal[cnt2].Equals('R'))
                        break;
                    if (diagonal[cnt2].Equals('G'))
                        break;
                }
                else if (rgbPointsAsPermanent == 2)
                {
                    if (diagonal[cnt2].Equals('R'))
                        break;
                    if (diagonal[cnt2].Equals('B'))
                        break;
                }
                else if (rgbPointsAsPermanent == 3)
                {
                    if (diagonal[cnt2].Equals('R'))
                        break;
                    if (diagonal[cnt2].Equals('G'))
                        break;
                    if (diagonal[cnt2].Equals('B'))
                        break;
                }
                else
                {
                    if (diagonal[cnt2].Equals('R'))
                        break;
                }

            }
            // W cells inside the span count toward n and pointsW, so n can be larger than the sum
            // of the coloured counts.
            for (int i = cnt1; i <= cnt2; i++)
            {
                n++;
                switch (diagonal[i])
                {
                    case 'R': pointsR++; break;
                    case 'W': pointsW++; break;
                    case 'Y': pointsY++; break;
                    case 'G': pointsG++; break;
                    case 'B': pointsB++; break;
                }
            }

            if (rgbPointsAsPermanent == 1)
            {
                points = pointsR + pointsG;
            }
            else if (rgbPointsAsPermanent == 2)
            {
                points = pointsR + pointsB;
            }
            else if (rgbPointsAsPermanent == 3)
            {
                points = pointsR + pointsG + pointsB;
            }
            else
            {
                points = pointsR;
            }
        }
        
       
        /// <summary>
        /// Fills listBox1 with one tab-separated row per non-empty diagonal. The columns are
        /// probability, diagonal label, n, points, R, G, B, Y, and the diagonal string.
        /// </summary>
        private void finalVerification(Bitmap dotBitmap, string sequenceX, string sequenceY, int rgbPointsAsPermanent)
        {
            string diagonalString;

            string[] sequenceSpace = { "", "" };
            int n = 0, length = 0, pointsR = 0, pointsW = 0, pointsY = 0, pointsG = 0, pointsB = 0;

            diagonalParameters.listBox1.Items.Clear();

            double pAn;
            string itemString;

            for (int x = 0; x < dotBitmap.Width; x++)
            {
                diagonalString = getDiagonal(dotBitmap, sequenceX, sequenceY, true, x, ref sequenceSpace);
                if (isEmptyDiagonal(diagonalString, rgbPointsAsPermanent))
                {
                    continue;
                }

                getDiagonalParameters(diagonalString, ref n, ref length, ref pointsR, ref pointsW, ref pointsY, ref pointsG, ref pointsB, rgbPointsAsPermanent);

                pAn = shAnalyser.computeDiagonal_Pan(xValue, n, length, pointsR, pointsW, pointsY, pointsG, pointsB);

                // Upper diagonals are labelled x + 1 (1, 2, …), and lower ones -y (-1, -2, …), so
                // no two rows share a label.
                itemString = Convert.ToString(pAn) + "\t" + Convert.ToString(x + 1) + "\t" + Convert.ToString(n) + "\t" + Convert.ToString(length) + "\t" + Convert.ToString(pointsR) + "\t" + Convert.ToString(pointsG) + "\t" + Convert.ToString(pointsB) + "\t" + Convert.ToString(pointsY) + "\t" + diagonalString;
                diagonalParameters.listBox1.Items.Add(itemString);
            }

            for (int y = 1; y < dotBitmap.Height; y++)
            {
                diagonalString = getDiagonal(dotBitmap, sequenceX, sequenceY, false, y, ref sequenceSpace);
                if (isEmptyDiagonal(diagonalString, rgbPointsAsPermanent))
                {
                    continue;
                }

                getDiagonalParameters(diagonalString, ref n, ref length, ref pointsR, ref pointsW, ref pointsY, ref pointsG, ref pointsB, rgbPointsAsPermanent);

                pAn = shAnalyser.computeDiagonal_Pan(xValue, n, length, pointsR, pointsW, pointsY, pointsG, pointsB);

                itemString = Convert.ToString(pAn) + "\t" + Convert.ToString(-y) + "\t" + Convert.ToString(n) + "\t" + Convert.ToString(length) + "\t" + Convert.ToString(pointsR) + "\t" + Convert.ToString(pointsG) + "\t" + Convert.ToString(pointsB) + "\t" + Convert.ToString(pointsY) + "\t" + diagonalString;
                diagonalParameters.listBox1.Items.Add(itemString);
            }
        }

        /// <summary>
        /// Sets sentRegistrationEMail only after Send succeeds. Any failure leaves it false and is
        /// shown only when errorInfo is true.
        /// </summary>
        public void sendRegistrationEMail(string environment, ref bool sentRegistrationEMail, string subject, bool errorInfo)
        {
            try
            {
                System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage();
                message.From = new System.Net.Mail.MailAddress("sender@mail.example", "dotPicker");
                message.To.Add(new System.Net.Mail.MailAddress("registration@institute.example", "registration@institute.example"));
                message.Subject = subject;
                // The body appends the registered, demo and out-of-licence flags and pgmVersion to
                // the environment text.
                message.Body = environment + "\nOthers: [A](" + Convert.ToString(isRegistered) + "," + Convert.ToString(isDemoVersionMode) + "," + Convert.ToString(isOutOfLicence) + ") [B]" + pgmVersion;
                message.IsBodyHtml = false;
                System.Net.Mail.SmtpClient smtpClient = new System.Net.Mail.SmtpClient("smtp.wp.pl");
                smtpClient.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
                System.Net.NetworkCredential uc = new System.Net.NetworkCredential("<SMTP_USER>", "<SMTP_PASSWORD>");
                smtpClient.UseDefaultCredentials = false;
                smtpClient.Credentials = uc;
                smtpClient.Send(message);
                sentRegistrationEMail = true;
            }
            catch (Exception ex)
            {
                if (errorInfo)
                {
                    MessageBox.Show(this, "E-mail sending error:" + this.getError(ex), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }       
        #endregion

        #region Main frame events

        /// <summary>
        /// Closing is cancelled unless the user answers Yes. Cancel and No both keep the form open.
        /// </summary>
        private void MainWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (promptExit == true)
            {
                DialogResult doYouReallyWantToExit;

                doYouReallyWantToExit = MessageBox.Show(this, "Do you really want to exit?", "Confirmation", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (doYouReallyWantToExit != DialogResult.Yes)
                {
                    e.Cancel = true;
                }
                else
                {
                 
                    // The usage mail is sent at most once, only for an unregistered or
                    // out-of-licence copy, and only after the legend was written. Send errors are
                    // not shown at exit.
                    if (!isRegistered || isOutOfLicence)
                    {
                        if (!sentRegistrationEMail)
                        {
                            if (legendWasWritten)
                            {
                                sendRegistrationEMail(this.getEnvironment(true), ref sentRegistrationEMail, "dotPicker - unregistered user information", false);
                            }
                        }
                    }

                    // isExit is set only after a confirmed exit. The cleaning loops stop once they
                    // see it.
                    isExit = true;
                }
            }
        }
        #endregion
    }
}
