<?xml version="1.0" encoding="utf-8"?>
<!--
  Change log documentation (XSL-FO). Input: root with page (paper, margins, font), documentation
  (head: a column element per column, its width and caption; body: a row per entry with its
  column elements) and footer (field1..field5, "###" is the page number).
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:fo="http://www.w3.org/1999/XSL/Format">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>

  <xsl:variable name="page" select="/root/page"/>

  <xsl:template match="/">
    <fo:root font-family="{$page/font/family}" font-size="{$page/font/size}" color="rgb({$page/font/red},{$page/font/green},{$page/font/blue})">
      <fo:layout-master-set>
        <fo:simple-page-master master-name="page" page-width="{$page/type/width}" page-height="{$page/type/height}"
            margin-left="{$page/margin/left}" margin-top="{$page/margin/top}" margin-right="{$page/margin/right}" margin-bottom="{$page/margin/bottom}">
          <fo:region-body margin-bottom="4em"/>
          <fo:region-after extent="3em"/>
        </fo:simple-page-master>
      </fo:layout-master-set>
      <fo:page-sequence master-reference="page">
        <fo:static-content flow-name="xsl-region-after">
          <xsl:apply-templates select="/root/footer"/>
        </fo:static-content>
        <fo:flow flow-name="xsl-region-body">
          <fo:block font-weight="bold" text-align="center" space-after="1em">Change log</fo:block>
          <fo:table border="0.5pt solid black">
            <xsl:for-each select="/root/documentation/head/column">
              <fo:table-column column-width="proportional-column-width({@width})"/>
            </xsl:for-each>
            <fo:table-header background-color="#D3D3D3" font-weight="bold">
              <fo:table-row>
                <xsl:for-each select="/root/documentation/head/column">
                  <fo:table-cell border="0.5pt solid black"><fo:block><xsl:value-of select="."/></fo:block></fo:table-cell>
                </xsl:for-each>
              </fo:table-row>
            </fo:table-header>
            <fo:table-body>
              <xsl:for-each select="/root/documentation/body/row">
                <fo:table-row>
                  <xsl:for-each select="column">
                    <fo:table-cell border="0.5pt solid black"><fo:block><xsl:value-of select="."/></fo:block></fo:table-cell>
                  </xsl:for-each>
                </fo:table-row>
              </xsl:for-each>
              <xsl:if test="not(/root/documentation/body/row)">
                <fo:table-row>
                  <fo:table-cell border="0.5pt solid black"><fo:block>-</fo:block></fo:table-cell>
                </fo:table-row>
              </xsl:if>
            </fo:table-body>
          </fo:table>
        </fo:flow>
      </fo:page-sequence>
    </fo:root>
  </xsl:template>

  <xsl:template match="footer">
    <fo:block border-top="0.5pt solid black" text-align-last="justify">
      <xsl:call-template name="field"><xsl:with-param name="text" select="field1"/></xsl:call-template>
      <fo:leader/>
      <xsl:call-template name="field"><xsl:with-param name="text" select="field2"/></xsl:call-template>
    </fo:block>
    <fo:block text-align-last="justify">
      <xsl:call-template name="field"><xsl:with-param name="text" select="field3"/></xsl:call-template>
      <fo:leader/>
      <xsl:call-template name="field"><xsl:with-param name="text" select="field4"/></xsl:call-template>
      <fo:leader/>
      <xsl:call-template name="field"><xsl:with-param name="text" select="field5"/></xsl:call-template>
    </fo:block>
  </xsl:template>

  <!-- A footer text; "###" stands for the page number. -->
  <xsl:template name="field">
    <xsl:param name="text"/>
    <xsl:choose>
      <xsl:when test="contains($text, '###')">
        <xsl:value-of select="substring-before($text, '###')"/>
        <fo:page-number/>
        <xsl:value-of select="substring-after($text, '###')"/>
      </xsl:when>
      <xsl:otherwise><xsl:value-of select="$text"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
